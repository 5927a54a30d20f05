/*
 * Writes an object graph to a file with BinaryFormatter and reads it back. Each call opens its own
 * FileStream and closes it in a finally block, so the file is released even when formatting
 * throws. Serialize creates or overwrites the file and holds it exclusively while writing.
 * DeSerialize returns whatever object the file holds, leaving the cast to the caller.
 */
using System;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;

namespace Library.DataConfig
{
    public class Serializer
    {
        public void Serialize(object obj, String filename)
        {
            IFormatter formatter = new BinaryFormatter();
            Stream stream = new FileStream(filename,FileMode.Create, FileAccess.Write, FileShare.None);
            try
            {
                formatter.Serialize(stream, obj);
            }
            finally
            {
                stream.Close();
            }
        }
        public Object DeSerialize(String filename)
        {
            Object obj = new object();
            IFormatter formatter = new BinaryFormatter();
            Stream stream = new FileStream(filename, FileMode.Open, FileAccess.Read, FileShare.Read);
            try
            {
                obj = formatter.Deserialize(stream);
            }
            finally
            {
                stream.Close();
            }
            return obj;
        }
    }
}
