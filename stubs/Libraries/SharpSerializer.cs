// Stand-in for the SharpSerializer library: writes an object to XML with its type name and reads it back.
using System;
using System.IO;
using System.Runtime.Serialization;
using System.Xml;

namespace Polenter.Serialization
{
    public class SharpSerializer
    {
        const string RootName = "SharpSerializer";
        const string TypeAttribute = "type";

        public void Serialize(object data, Stream stream)
        {
            if (stream == null) throw new ArgumentNullException(nameof(stream));
            var settings = new XmlWriterSettings { Indent = true, CloseOutput = false };
            using (XmlWriter writer = XmlWriter.Create(stream, settings))
            {
                writer.WriteStartElement(RootName);
                if (data != null)
                {
                    Type type = data.GetType();
                    writer.WriteAttributeString(TypeAttribute, type.AssemblyQualifiedName);
                    // This stub serializes through DataContractSerializer, so it follows data
                    // contract rules, while the SharpSerializer library walks public properties
                    // itself and writes its own element layout.
                    new DataContractSerializer(type).WriteObject(writer, data);
                }
                writer.WriteEndElement();
            }
        }

        public object Deserialize(Stream stream)
        {
            if (stream == null) throw new ArgumentNullException(nameof(stream));
            var settings = new XmlReaderSettings { CloseInput = false, IgnoreWhitespace = true };
            using (XmlReader reader = XmlReader.Create(stream, settings))
            {
                reader.MoveToContent();
                if (reader.LocalName != RootName)
                    throw new SerializationException("Not a SharpSerializer document: root is <" + reader.LocalName + ">");
                string typeName = reader.GetAttribute(TypeAttribute);
                if (typeName == null || reader.IsEmptyElement) return null;
                Type type = Type.GetType(typeName, true);
                reader.ReadStartElement(RootName);
                reader.MoveToContent();
                return new DataContractSerializer(type).ReadObject(reader);
            }
        }
    }
}
