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
            formatter.Serialize(stream, obj);
            stream.Close();
        }
        public Object DeSerialize(String filename)
        {
            Object obj = new object();
            IFormatter formatter = new BinaryFormatter();
            Stream stream = new FileStream(filename, FileMode.Open, FileAccess.Read, FileShare.Read);
            obj = formatter.Deserialize(stream);
            stream.Close();
            return obj;
        }
    }
}
