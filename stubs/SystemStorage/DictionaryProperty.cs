// Stand-in for NI VeriStand's NationalInstruments.VeriStand.SystemStorage assembly (not available here);
// written from its callers in src/. A dictionary property: ordered, typed key/value elements.
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.VeriStand.SystemStorage
{
    /// <summary>
    /// Keeps an ordered list of key/value elements, which the copy constructor and Clone rebuild
    /// element by element through DictionaryElement.Clone. Each typed Add method calls Add, which
    /// refuses a key that is already present and stores the value passed through PropertyType.Copy;
    /// AddString stores an empty string in place of null. Each typed Get method returns the first
    /// element whose key matches and whose item is of the requested type, so a key added with
    /// AddU16 gives false and 0 from GetI32.
    /// </summary>
    public class DictionaryProperty
    {
        private readonly List<DictionaryElement> elements = new List<DictionaryElement>();

        public DictionaryProperty() { }

        public DictionaryProperty(DictionaryProperty toCopy)
        {
            if (toCopy != null)
            {
                elements.AddRange(toCopy.elements.Select(e => e.Clone()));
            }
        }

        public int Count { get { return elements.Count; } }

        public DictionaryElement[] Elem { get { return elements.ToArray(); } }

        public void Clear() { elements.Clear(); }

        public DictionaryProperty Clone() { return new DictionaryProperty(this); }

        public bool RemoveElement(string key) { return elements.RemoveAll(e => e.Key == key) > 0; }

        /// <summary>Adds a key that is not there yet.</summary>
        internal bool Add(string name, object value)
        {
            if (elements.Any(e => e.Key == name))
            {
                return false;
            }
            elements.Add(new DictionaryElement { Key = name, Item = PropertyType.Copy(value) });
            return true;
        }

        private bool Get<T>(string name, out T value)
        {
            DictionaryElement element = elements.FirstOrDefault(e => e.Key == name && e.Item is T);
            value = element == null ? default(T) : (T)PropertyType.Copy(element.Item);
            return element != null;
        }

        public bool AddBoolean(string name, bool value) { return Add(name, value); }
        public bool AddU16(string name, ushort value) { return Add(name, value); }
        public bool AddU32(string name, uint value) { return Add(name, value); }
        public bool AddU64(string name, ulong value) { return Add(name, value); }
        public bool AddI16(string name, short value) { return Add(name, value); }
        public bool AddI32(string name, int value) { return Add(name, value); }
        public bool AddI64(string name, long value) { return Add(name, value); }
        public bool AddDouble(string name, double value) { return Add(name, value); }
        public bool AddString(string name, string value) { return Add(name, value ?? string.Empty); }
        public bool AddArrBoolean(string name, bool[] value) { return Add(name, value); }
        public bool AddArrU16(string name, ushort[] value) { return Add(name, value); }
        public bool AddArrU32(string name, uint[] value) { return Add(name, value); }
        public bool AddArrU64(string name, ulong[] value) { return Add(name, value); }
        public bool AddArrI16(string name, short[] value) { return Add(name, value); }
        public bool AddArrI32(string name, int[] value) { return Add(name, value); }
        public bool AddArrI64(string name, long[] value) { return Add(name, value); }
        public bool AddArrDouble(string name, double[] value) { return Add(name, value); }
        public bool AddArrString(string name, string[] value) { return Add(name, value); }

        public bool GetBool(string name, out bool value) { return Get(name, out value); }
        public bool GetU16(string name, out ushort value) { return Get(name, out value); }
        public bool GetU32(string name, out uint value) { return Get(name, out value); }
        public bool GetU64(string name, out ulong value) { return Get(name, out value); }
        public bool GetI16(string name, out short value) { return Get(name, out value); }
        public bool GetI32(string name, out int value) { return Get(name, out value); }
        public bool GetI64(string name, out long value) { return Get(name, out value); }
        public bool GetDouble(string name, out double value) { return Get(name, out value); }
        public bool GetString(string name, out string value) { return Get(name, out value); }
        public bool GetArrBoolean(string name, out bool[] value) { return Get(name, out value); }
        public bool GetArrU16(string name, out ushort[] value) { return Get(name, out value); }
        public bool GetArrU32(string name, out uint[] value) { return Get(name, out value); }
        public bool GetArrU64(string name, out ulong[] value) { return Get(name, out value); }
        public bool GetArrI16(string name, out short[] value) { return Get(name, out value); }
        public bool GetArrI32(string name, out int[] value) { return Get(name, out value); }
        public bool GetArrI64(string name, out long[] value) { return Get(name, out value); }
        public bool GetArrDouble(string name, out double[] value) { return Get(name, out value); }
        public bool GetArrString(string name, out string[] value) { return Get(name, out value); }
    }

    public class DictionaryElement
    {
        public DictionaryElement() { }

        public DictionaryElement(DictionaryElement toCopy)
        {
            if (toCopy != null)
            {
                Key = toCopy.Key;
                Item = PropertyType.Copy(toCopy.Item);
            }
        }

        public string Key { get; set; }

        public object Item { get; set; }

        public DictionaryElement Clone() { return new DictionaryElement(this); }
    }
}
