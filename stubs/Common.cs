// Stand-in for the Obvilix Console common library (Obvilix.Console.Common): ids with value equality,
// reflection XML persistence of configurations, tracing, resources, MSI helpers and version numbers.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Resources;
using System.Security.Cryptography;
using System.Text;
using System.Xml;

namespace Obvilix.Console.Common
{
    /// <summary>An id made of a product (or nothing) and a value; equal when both are equal.</summary>
    [Serializable]
    public abstract class UniqueId
    {
        protected readonly string m_strValue;

        protected UniqueId(string value)
        {
            m_strValue = value ?? "";
        }

        public override bool Equals(object obj)
        {
            return obj != null && obj.GetType() == GetType() && ((UniqueId)obj).m_strValue == m_strValue;
        }

        public override int GetHashCode()
        {
            return m_strValue.GetHashCode();
        }

        public override string ToString()
        {
            return m_strValue;
        }

        public static bool operator ==(UniqueId a, UniqueId b)
        {
            return ReferenceEquals(a, null) ? ReferenceEquals(b, null) : a.Equals(b);
        }

        public static bool operator !=(UniqueId a, UniqueId b)
        {
            return !(a == b);
        }
    }

    [Serializable]
    public class ProductId : UniqueId
    {
        public ProductId(Guid guid) : base(guid.ToString("B").ToUpperInvariant()) { Guid = guid; }
        public Guid Guid { get; private set; }
    }

    [Serializable]
    public class ProductItemId : UniqueId
    {
        public ProductItemId(ProductId product, string name) : base(product + "|" + name) { ProductId = product; Name = name; }
        public ProductId ProductId { get; private set; }
        public string Name { get; private set; }
    }

    [Serializable]
    public class AlertModelId : ProductItemId
    {
        public AlertModelId(ProductId product, int id) : base(product, id.ToString()) { Id = id; }
        public int Id { get; private set; }
    }

    [Serializable]
    public class ProductEventId : ProductItemId
    {
        public ProductEventId(ProductId product, int id) : base(product, id.ToString()) { EventCode = id; }
        public int EventCode { get; private set; }
    }

    [Serializable]
    public class WorkstationId : UniqueId
    {
        public WorkstationId(string name) : base(name) { }
    }

    [Serializable]
    public class GroupId : UniqueId
    {
        /// <summary>The group of a product, named by the product's Guid.</summary>
        public GroupId(Guid guid) : base(guid.ToString("B")) { isGuid = true; }
        public GroupId() : base(Guid.NewGuid().ToString()) { }
        public bool isGuid { get; private set; }
    }

    [Serializable]
    public class LockId : UniqueId
    {
        public LockId() : base(Guid.NewGuid().ToString()) { }
    }

    /// <summary>Writes a trace line per call to the file named by OBVILIX_TRACE (nothing when unset).</summary>
    public class Tracing
    {
        private static readonly object s_lock = new object();
        private readonly string m_strSource;

        public Tracing(string component, string source)
        {
            m_strSource = component + "/" + source;
        }

        public void Trace(string message) { Write("TRACE", message); }
        public void Trace(string format, params object[] args) { Write("TRACE", string.Format(format, args)); }
        public void Warning(string message) { Write("WARN", message); }
        public void Error(string message) { Write("ERROR", message); }
        public void Error(string message, Exception ex) { Write("ERROR", message + " " + ex); }
        public void Assert(bool condition) { if (!condition) Write("ASSERT", "assertion failed"); }

        private void Write(string level, string message)
        {
            string path = Environment.GetEnvironmentVariable("OBVILIX_TRACE");
            if (string.IsNullOrEmpty(path))
            {
                return;
            }
            lock (s_lock)
            {
                File.AppendAllText(path, DateTime.Now.ToString("s") + " " + level + " " + m_strSource + ": " + message + Environment.NewLine);
            }
        }
    }

    /// <summary>Reads strings, icons and objects of an embedded .resources for the current UI culture.</summary>
    public class ResourceMgr
    {
        private readonly ResourceManager m_resourceManager;

        public ResourceMgr(string resxRootName, Assembly assembly, Tracing tracer)
        {
            m_resourceManager = new ResourceManager(resxRootName, assembly);
        }

        public CultureInfo CurrCulture { get { return CultureInfo.CurrentUICulture; } }
        public string CultureName { get { return CurrCulture.Name; } }
        public string TwoLetterLanguageName { get { return CurrCulture.TwoLetterISOLanguageName; } }
        public string GetString(string key) { return m_resourceManager.GetString(key, CurrCulture); }
        public object GetObject(string key) { return m_resourceManager.GetObject(key, CurrCulture); }
        public System.Drawing.Icon GetIcon(string key) { return GetObject(key) as System.Drawing.Icon; }
    }

    /// <summary>MSI helpers: reversible string encryption and reading a property of an .msi file.</summary>
    public static class MsiHelper
    {
        private static readonly byte[] s_key = Encoding.ASCII.GetBytes("ObvilixConsoleMsiHelperKey-0001!");
        private static readonly byte[] s_iv = Encoding.ASCII.GetBytes("ObvilixMsiHelpIV");

        public static bool EncryptString(string input, ref string output)
        {
            try
            {
                using (Aes aes = Aes.Create())
                {
                    byte[] data = Encoding.UTF8.GetBytes(input ?? "");
                    output = Convert.ToBase64String(aes.CreateEncryptor(s_key, s_iv).TransformFinalBlock(data, 0, data.Length));
                    return true;
                }
            }
            catch (Exception)
            {
                return false;
            }
        }

        public static bool DecryptString(string input, ref string output)
        {
            try
            {
                using (Aes aes = Aes.Create())
                {
                    byte[] data = Convert.FromBase64String(input ?? "");
                    output = Encoding.UTF8.GetString(aes.CreateDecryptor(s_key, s_iv).TransformFinalBlock(data, 0, data.Length));
                    return true;
                }
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>The stand-in installers are text files of "Name=Value" lines.</summary>
        public static bool GetMsiProperty(string msiFile, string property, ref string value)
        {
            if (!File.Exists(msiFile))
            {
                return false;
            }
            foreach (string line in File.ReadAllLines(msiFile))
            {
                if (line.StartsWith(property + "="))
                {
                    value = line.Substring(property.Length + 1);
                    return true;
                }
            }
            return false;
        }
    }

    /// <summary>Reflection XML persistence of the public read/write properties.</summary>
    [Serializable]
    public abstract class XmlSerializerBase
    {
        [NonSerialized]
        private Tracing m_tracer;

        protected Tracing Tracer
        {
            get { return m_tracer ?? (m_tracer = new Tracing("Common", GetType().Name)); }
        }

        public string ToXml()
        {
            StringBuilder sb = new StringBuilder();
            using (XmlWriter writer = XmlWriter.Create(sb, new XmlWriterSettings { Indent = true }))
            {
                writer.WriteStartElement(GetType().Name);
                WriteProperties(writer);
                writer.WriteEndElement();
            }
            return sb.ToString();
        }

        public void FromXml(string xml)
        {
            using (XmlReader reader = XmlReader.Create(new StringReader(xml)))
            {
                reader.MoveToContent();
                ReadProperties(reader);
            }
        }

        protected IEnumerable<PropertyInfo> Properties
        {
            get
            {
                foreach (PropertyInfo property in GetType().GetProperties(BindingFlags.Instance | BindingFlags.Public))
                {
                    if (property.CanRead && property.CanWrite && property.GetIndexParameters().Length == 0)
                    {
                        yield return property;
                    }
                }
            }
        }

        public void WriteProperties(XmlWriter writer)
        {
            foreach (PropertyInfo property in Properties)
            {
                writer.WriteStartElement(property.Name);
                WriteValue(writer, property.GetValue(this, null));
                writer.WriteEndElement();
            }
        }

        private static void WriteValue(XmlWriter writer, object value)
        {
            if (value == null)
            {
                writer.WriteAttributeString("null", "true");
            }
            else if (value is XmlSerializerBase)
            {
                ((XmlSerializerBase)value).WriteProperties(writer);
            }
            else if (value is IDictionary)
            {
                foreach (DictionaryEntry entry in (IDictionary)value)
                {
                    writer.WriteStartElement("Entry");
                    writer.WriteAttributeString("key", Convert.ToString(entry.Key, CultureInfo.InvariantCulture));
                    WriteValue(writer, entry.Value);
                    writer.WriteEndElement();
                }
            }
            else if (value is IList)
            {
                foreach (object item in (IList)value)
                {
                    writer.WriteStartElement("Item");
                    if (item is string)
                    {
                        writer.WriteAttributeString("value", (string)item);
                    }
                    else
                    {
                        WriteValue(writer, item);
                    }
                    writer.WriteEndElement();
                }
            }
            else
            {
                writer.WriteString(ToText(value));
            }
        }

        private static string ToText(object value)
        {
            if (value is DateTime) return ((DateTime)value).Ticks.ToString(CultureInfo.InvariantCulture);
            if (value is TimeSpan) return ((TimeSpan)value).Ticks.ToString(CultureInfo.InvariantCulture);
            return Convert.ToString(value, CultureInfo.InvariantCulture);
        }

        private static object FromText(Type type, string text)
        {
            if (type == typeof(string)) return text;
            if (type.IsEnum) return Enum.Parse(type, text);
            if (type == typeof(DateTime)) return new DateTime(long.Parse(text, CultureInfo.InvariantCulture));
            if (type == typeof(TimeSpan)) return new TimeSpan(long.Parse(text, CultureInfo.InvariantCulture));
            if (type == typeof(Guid)) return new Guid(text);
            if (type == typeof(ProductId)) return new ProductId(new Guid(text));
            return Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
        }

        public void ReadProperties(XmlReader reader)
        {
            if (reader.IsEmptyElement)
            {
                return;
            }
            string end = reader.Name;
            Dictionary<string, PropertyInfo> properties = new Dictionary<string, PropertyInfo>();
            foreach (PropertyInfo property in Properties)
            {
                properties[property.Name] = property;
            }
            while (reader.Read() && !(reader.NodeType == XmlNodeType.EndElement && reader.Name == end))
            {
                PropertyInfo property;
                if (reader.NodeType == XmlNodeType.Element && properties.TryGetValue(reader.Name, out property))
                {
                    ReadProperty(reader, property);
                }
            }
        }

        protected virtual void ReadProperty(XmlReader reader, PropertyInfo property)
        {
            property.SetValue(this, ReadValue(reader, property.PropertyType, property.GetValue(this, null)), null);
        }

        private static object ReadValue(XmlReader reader, Type type, object current)
        {
            if (reader.GetAttribute("null") == "true")
            {
                reader.Skip();
                return null;
            }
            if (typeof(XmlSerializerBase).IsAssignableFrom(type) || typeof(IDictionary).IsAssignableFrom(type) || typeof(IList).IsAssignableFrom(type))
            {
                object value = current ?? Activator.CreateInstance(type, true);
                if (value is XmlSerializerBase)
                {
                    ((XmlSerializerBase)value).ReadProperties(reader);
                    return value;
                }
                Type[] args = type.GetGenericArguments();
                if (value is IDictionary)
                {
                    ((IDictionary)value).Clear();
                }
                else
                {
                    ((IList)value).Clear();
                }
                if (reader.IsEmptyElement)
                {
                    return value;
                }
                string end = reader.Name;
                while (reader.Read() && !(reader.NodeType == XmlNodeType.EndElement && reader.Name == end))
                {
                    if (reader.NodeType != XmlNodeType.Element)
                    {
                        continue;
                    }
                    if (value is IDictionary)
                    {
                        object key = FromText(args[0], reader.GetAttribute("key"));
                        ((IDictionary)value)[key] = ReadValue(reader, args[1], null);
                    }
                    else if (args[0] == typeof(string))
                    {
                        ((IList)value).Add(reader.GetAttribute("value"));
                    }
                    else
                    {
                        ((IList)value).Add(ReadValue(reader, args[0], null));
                    }
                }
                return value;
            }
            return FromText(type, reader.ReadElementContentAsString());
        }
    }

    /// <summary>An XML-persisted object that compares by the values of its properties.</summary>
    [Serializable]
    public abstract class XmlSerializerComparable : XmlSerializerBase
    {
        public override bool Equals(object obj)
        {
            return obj != null && obj.GetType() == GetType() && ((XmlSerializerComparable)obj).ToXml() == ToXml();
        }

        public override int GetHashCode()
        {
            return ToXml().GetHashCode();
        }
    }

    /// <summary>Base of a Velmeto's configuration kept by the server.</summary>
    [Serializable]
    public abstract class ServerVelmetoConfiguration : XmlSerializerComparable
    {
        public Obvilix.Console.Common.ProductId Product { get; set; }
    }

    /// <summary>Base of a Velmeto's configuration kept by the console.</summary>
    [Serializable]
    public abstract class ConsoleVelmetoConfiguration : XmlSerializerComparable
    {
        public Obvilix.Console.Common.ProductId Product { get; set; }
    }
}
