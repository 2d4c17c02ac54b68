/*
 * Defines a string serialization contract and an XML implementation on XmlSerializer, which
 * SettingsBase uses to turn settings other than INI-backed ones into text.
 */
using System.IO;
using System.Text;
using System.Xml.Serialization;

namespace cc_batch.Framework
{
	public abstract class Serialization
	{
		public abstract string Serialize<T>(T obj);
		public abstract T Deserialize<T>(string data);
	}
	//---------------------------------------------------------------------------------------------
	public class SerializationXml : Serialization
	{
		public override string Serialize<T>(T obj)
		{
			using (StringWriter textWriter = new StringWriter(new StringBuilder()))
			{
				XmlSerializer xsSubmit = new XmlSerializer(typeof(T));
				xsSubmit.Serialize(textWriter, obj);
				return textWriter.ToString();
			}
		}

		public override T Deserialize<T>(string data)
		{
			// Empty text gives default(T), null for classes; null text is not caught here and
			// makes StringReader throw.
			if (data == "")
				return default(T);
			T mydata;
			using (StringReader textReader = new StringReader(data))
			{
				XmlSerializer xsSubmit = new XmlSerializer(typeof(T));
				mydata = (T)xsSubmit.Deserialize(textReader);
			}

			return mydata;

		}

	}
}
