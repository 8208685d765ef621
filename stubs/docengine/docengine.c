/*
 * Stand-in for the native document engine that PegaseProServices' wrappers call (the engine is a
 * host program that is not here). It keeps a document's fields, writes a plain PGM image whose size follows
 * the scale and whose comment lines list the fields, and frees a handle on release.
 * Built by stubs/build.sh into stubs/bin/libdocengine.so.
 */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

#define BASE_WIDTH 64
#define BASE_HEIGHT 48

struct field {
    char *key;
    char *value;
    struct field *next;
};

struct document {
    int handle; /* the four bytes that the managed handle structs mirror */
    struct field *fields;
};

/* Creates an empty document for the caller, who binds it to a Document wrapper. */
struct document *docengine_document_create(void)
{
    return calloc(1, sizeof(struct document));
}

void docengine_release(void *handle)
{
    struct document *doc = handle;
    struct field *field, *next;

    if (!doc)
        return;
    for (field = doc->fields; field; field = next) {
        next = field->next;
        free(field->key);
        free(field->value);
        free(field);
    }
    free(doc);
}

/* Sets or replaces a field; fields keep the order in which they were first set. */
int docengine_document_set_field(struct document *doc, const char *key, const char *value)
{
    struct field **at;

    if (!doc || !key)
        return -1;
    for (at = &doc->fields; *at; at = &(*at)->next) {
        if (strcmp((*at)->key, key) == 0) {
            free((*at)->value);
            (*at)->value = strdup(value ? value : "");
            return 0;
        }
    }
    *at = calloc(1, sizeof(struct field));
    (*at)->key = strdup(key);
    (*at)->value = strdup(value ? value : "");
    return 0;
}

/* Writes a binary PGM of BASE_WIDTH x BASE_HEIGHT times the scale; returns 1 when written. */
int docengine_document_get_image(struct document *doc, const char *path, double scale)
{
    int width = (int)(BASE_WIDTH * scale + 0.5), height = (int)(BASE_HEIGHT * scale + 0.5);
    struct field *field;
    FILE *file;
    int x, y;

    if (!doc || !path || width < 1 || height < 1 || !(file = fopen(path, "wb")))
        return 0;
    fprintf(file, "P5\n");
    for (field = doc->fields; field; field = field->next)
        fprintf(file, "# %s=%s\n", field->key, field->value);
    fprintf(file, "%d %d\n255\n", width, height);
    for (y = 0; y < height; y++)
        for (x = 0; x < width; x++)
            fputc(255 * (x + y) / (width + height), file);
    return fclose(file) == 0;
}
