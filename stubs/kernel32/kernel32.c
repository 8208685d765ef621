/*
 * Stand-in for the two Windows kernel32 profile-string calls that the administration tool's
 * IniFile makes, which Mono does not have. Mono finds it as libkernel32.so on LD_LIBRARY_PATH.
 * As on Windows: a missing file, section or key gives the default (trailing blanks dropped);
 * sections and keys match whatever their case; enclosing double or single quotes are stripped on
 * read; a write creates the file and the section when they are missing and replaces a key's line
 * when it is there. Built by stubs/build.sh into stubs/bin/libkernel32.so.
 */
#include <ctype.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>

enum { NOTHING, SECTION, KEY };

/* Where a key stands in the text, or where a new key line for its section goes. */
struct place {
    int found;
    long start, end;
    const char *value;
    long value_length;
};

static char *read_all(const char *path, long *length)
{
    FILE *file = fopen(path, "rb");
    char *text;

    *length = 0;
    if (!file)
        return NULL;
    fseek(file, 0, SEEK_END);
    *length = ftell(file);
    fseek(file, 0, SEEK_SET);
    text = malloc(*length + 1);
    *length = (long)fread(text, 1, *length, file);
    fclose(file);
    return text;
}

static void trim(const char **text, long *length)
{
    while (*length > 0 && isspace((unsigned char)**text))
        ++*text, --*length;
    while (*length > 0 && isspace((unsigned char)(*text)[*length - 1]))
        --*length;
}

static int same_name(const char *text, long length, const char *name)
{
    trim(&text, &length);
    return (long)strlen(name) == length && strncasecmp(text, name, length) == 0;
}

static struct place find(const char *text, long length, const char *section, const char *key)
{
    struct place place = { NOTHING, length, length, NULL, 0 };
    int in_section = 0;
    long at = 0;

    while (at < length) {
        long end = at, next;
        const char *line = text + at, *mark;
        long line_length;

        while (end < length && text[end] != '\n')
            end++;
        next = end < length ? end + 1 : length;
        line_length = end - at;
        trim(&line, &line_length);
        if (line_length > 0 && *line == '[') {
            if (in_section)
                break;
            mark = memchr(line, ']', line_length);
            in_section = mark && same_name(line + 1, mark - line - 1, section);
            if (in_section) {
                place.found = SECTION;
                place.start = place.end = next;
            }
        } else if (in_section && line_length > 0 && *line != ';') {
            mark = memchr(line, '=', line_length);
            if (mark && same_name(line, mark - line, key)) {
                place.found = KEY;
                place.start = at;
                place.end = next;
                place.value = mark + 1;
                place.value_length = line + line_length - mark - 1;
                break;
            }
            place.start = place.end = next;
        }
        at = next;
    }
    return place;
}

unsigned int GetPrivateProfileString(const char *section, const char *key, const char *def,
                                     char *buffer, unsigned int size, const char *path)
{
    long length, value_length;
    char *text = read_all(path, &length);
    struct place place = { NOTHING };
    const char *value;

    if (text && section && key)
        place = find(text, length, section, key);
    if (place.found == KEY) {
        value = place.value;
        value_length = place.value_length;
        trim(&value, &value_length);
        if (value_length >= 2 && (*value == '"' || *value == '\'') && value[value_length - 1] == *value)
            value++, value_length -= 2;
    } else {
        value = def ? def : "";
        value_length = (long)strlen(value);
        while (value_length > 0 && isspace((unsigned char)value[value_length - 1]))
            value_length--;
    }
    if (size == 0) {
        free(text);
        return 0;
    }
    if (value_length > (long)size - 1)
        value_length = size - 1;
    memcpy(buffer, value, value_length);
    buffer[value_length] = '\0';
    free(text);
    return (unsigned int)value_length;
}

long WritePrivateProfileString(const char *section, const char *key, const char *value, const char *path)
{
    long length;
    char *text;
    struct place place;
    FILE *file;
    int written;

    if (!section || !key || !path)
        return 0;
    text = read_all(path, &length);
    place = find(text ? text : "", length, section, key);
    if (!(file = fopen(path, "wb"))) {
        free(text);
        return 0;
    }
    fwrite(text, 1, place.start, file);
    if (place.start > 0 && text[place.start - 1] != '\n')
        fputc('\n', file);
    if (place.found == NOTHING)
        fprintf(file, "[%s]\n", section);
    fprintf(file, "%s=%s\n", key, value ? value : "");
    fwrite(text + place.end, 1, length - place.end, file);
    written = fclose(file) == 0;
    free(text);
    return written;
}
