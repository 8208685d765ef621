/*
 * Declares string-item operations keyed by path: Add and Remove report a bool, and GetItems
 * returns one string.
 */
namespace Warehouse
{
    public interface IStringSet
    {
        bool Add(string path, string item);

        void Clear(string path);

        string GetItems(string path);

        bool Remove(string path, string item);
    }
}
