/*
 * The service side keeps each set as a JSON array of strings in a file of the machine-wide
 * isolated store for this assembly, and path names that file. Every public operation holds one
 * static lock across its read, change and write, so concurrent calls in this process cannot lose
 * each other's updates. Add and Remove rewrite the file only when the set changed. GetItems
 * returns the file's raw text.
 */
using System.Collections.Generic;
using System.IO;
using System.IO.IsolatedStorage;
using Newtonsoft.Json;

namespace WarehouseService
{
    public class StringSet : IStringSet
    {
        private static readonly object ThisLock = new object();

        /// <summary>
        /// Only a missing file is read as an empty set; any other I/O or JSON error reaches the
        /// caller.
        /// </summary>
        private static HashSet<string> GetCatalogs(string path)
        {
            try
            {
                using (var store = IsolatedStorageFile.GetMachineStoreForAssembly())
                using (var fileStream = new IsolatedStorageFileStream(path, FileMode.Open, store))
                {
                    using (var streamReader = new StreamReader(fileStream))
                    {
                        // An empty file, or one that holds null, is an empty set.
                        return JsonConvert.DeserializeObject<HashSet<string>>(streamReader.ReadToEnd()) ?? new HashSet<string>();
                    }
                }
            }
            catch (FileNotFoundException)
            {
            }
            return new HashSet<string>();
        }

        /// <summary>
        /// FileMode.Create truncates an existing file, so afterwards it holds exactly the new
        /// array, for example {"y"} written as ["y"].
        /// </summary>
        private static void WriteCatalogs(string path, HashSet<string> catalogs)
        {
            using (var store = IsolatedStorageFile.GetMachineStoreForAssembly())
            using (var fileStream = new IsolatedStorageFileStream(path, FileMode.Create, store))
            {
                using (var streamWriter = new StreamWriter(fileStream))
                {
                    streamWriter.Write(JsonConvert.SerializeObject(catalogs));
                }
            }
        }

        /// <summary>
        /// The lock keeps this read from overlapping a write. A path that was never written yields
        /// an empty string, while a cleared set yields "[]".
        /// </summary>
        public string GetItems(string path)
        {
            lock (ThisLock)
            {
                try
                {
                    using (var store = IsolatedStorageFile.GetMachineStoreForAssembly())
                    using (var fileStream = new IsolatedStorageFileStream(path, FileMode.Open, store))
                    {
                        using (var streamReader = new StreamReader(fileStream))
                        {
                            return streamReader.ReadToEnd();
                        }
                    }
                }
                catch (FileNotFoundException)
                {
                }
                return string.Empty;
            }
        }

        public bool Add(string path, string guid)
        {
            lock (ThisLock)
            {
                var catalogs = GetCatalogs(path);
                // HashSet.Add returns false for a duplicate, so adding "x" twice answers true and
                // then false, with no second write.
                if (!catalogs.Add(guid))
                    return false;
                WriteCatalogs(path, catalogs);
                return true;
            }
        }

        public void Clear(string path)
        {
            lock (ThisLock)
            {
                // Reading before clearing changes nothing in the result, but Clear always writes,
                // so it creates the file holding "[]" when none exists.
                var catalogs = GetCatalogs(path);
                catalogs.Clear();
                WriteCatalogs(path, catalogs);
            }
        }

        public bool Remove(string path, string guid)
        {
            lock (ThisLock)
            {
                var catalogs = GetCatalogs(path);
                if (!catalogs.Remove(guid))
                    return false;
                WriteCatalogs(path, catalogs);
                return true;
            }
        }
    }
}
