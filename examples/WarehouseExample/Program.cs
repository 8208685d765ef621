/*
 * A console demo that drives the Warehouse Client and StringSet against a running service. Given
 * only a path, it prints the string stored there. Otherwise it writes the text, reads it back
 * synchronously and asynchronously, repeats this with the text's UTF-8 bytes at PATH.bin, and then
 * rebuilds a set at PATH.set from the items. It exits with 2 on bad arguments and 0 otherwise.
 */
using System;
using System.Text;
using Warehouse;

namespace WarehouseExample
{
    /// <summary>
    /// Runs the Warehouse library against the started WarehouseService.
    /// Usage: WarehouseExample PATH TEXT ITEM [ITEM...]  writes, reads back and fills a set;
    ///        WarehouseExample PATH                      prints the string stored at PATH.
    /// </summary>
    internal static class Program
    {
        private const int Timeout = 10000;

        private static int Main(string[] args)
        {
            // Exactly one argument, or three or more, are accepted: two are refused because the
            // set steps below read args[2].
            if (args.Length != 1 && args.Length < 3)
            {
                Console.Error.WriteLine("usage: WarehouseExample PATH [TEXT ITEM [ITEM...]]");
                return 2;
            }
            var client = new Client();
            string path = args[0];
            if (args.Length == 1)
            {
                // ReadString can give null, which is printed as a placeholder.
                Console.WriteLine("ReadString({0}) = {1}", path, client.ReadString(path) ?? "(nothing stored)");
                return 0;
            }

            string text = args[1];
            string streamPath = path + ".bin";
            Console.WriteLine("WriteString({0}, {1}) = {2}", path, text, client.WriteString(path, text));
            Console.WriteLine("ReadString({0}) = {1}", path, client.ReadString(path));
            ITaskString taskString = client.ReadStringAsync(path);
            // Wait reports whether the task finished within 10 seconds, and that flag is printed
            // beside the result.
            Console.WriteLine("ReadStringAsync({0}): waited {1}, Result = {2}", path, taskString.Wait(Timeout), taskString.Result);

            byte[] bytes = Encoding.UTF8.GetBytes(text);
            // BitConverter.ToString prints bytes as dash-joined hex pairs, so the text "hi" shows
            // as 68-69.
            Console.WriteLine("WriteStream({0}, {1}) = {2}", streamPath, BitConverter.ToString(bytes), client.WriteStream(streamPath, bytes));
            Console.WriteLine("ReadStream({0}) = {1}", streamPath, BitConverter.ToString(client.ReadStream(streamPath)));
            ITaskStream taskStream = client.ReadStreamAsync(streamPath);
            Console.WriteLine("ReadStreamAsync({0}): waited {1}, Result = {2}", streamPath, taskStream.Wait(Timeout), BitConverter.ToString(taskStream.Result));

            var stringSet = new StringSet();
            string setPath = path + ".set";
            // Clearing first makes each Add below report true for a distinct item, whatever an
            // earlier run left.
            stringSet.Clear(setPath);
            for (int i = 2; i < args.Length; ++i)
                Console.WriteLine("Add({0}, {1}) = {2}", setPath, args[i], stringSet.Add(setPath, args[i]));
            // Adding the first item a second time shows the false answer for a duplicate.
            Console.WriteLine("Add({0}, {1}) again = {2}", setPath, args[2], stringSet.Add(setPath, args[2]));
            Console.WriteLine("GetItems({0}) = {1}", setPath, stringSet.GetItems(setPath));
            // With the items a and b, the next GetItems shows the array holding only b.
            Console.WriteLine("Remove({0}, {1}) = {2}", setPath, args[2], stringSet.Remove(setPath, args[2]));
            Console.WriteLine("GetItems({0}) = {1}", setPath, stringSet.GetItems(setPath));
            return 0;
        }
    }
}
