/*
 * Converts objects to XML text and back with XmlSerializer. The abstract Serialization base lets
 * the settings classes hold any serializer. An empty input string deserializes to default(T)
 * without touching XmlSerializer.
 */
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace jalradex.Framework
{
    public abstract class Serialization
    {
        public abstract string Serialize<T>(T obj);
        public abstract T Deserialize<T>(string data);
    }

    public class SerializationXml : Serialization
    {
        public override string Serialize<T>(T obj)
        {
            using (StringWriter textWriter = new StringWriter(new StringBuilder()))
            {
                var serializer = new XmlSerializer(typeof(T));

                serializer.Serialize(textWriter, obj);
                // The XML declaration in this text names utf-16, because the declaration follows
                // the StringWriter's encoding.
                return textWriter.ToString();
            }
        }

        public override T Deserialize<T>(string data)
        {
            if (data == "") return default(T);

            T returnValue;

            using (StringReader textReader = new StringReader(data))
            {
                var deserializer = new XmlSerializer(typeof(T));

                returnValue = (T)deserializer.Deserialize(textReader);
            }
            return returnValue;
        }
    }
}
