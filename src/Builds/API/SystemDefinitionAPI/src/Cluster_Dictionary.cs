using System;

namespace NationalInstruments.VeriStand.SystemDefinitionAPI
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Text;
    using SystemStorage;

    /// <summary>
    /// Dictionary Class for parameter settings.
    /// </summary>
    public class Dictionary : ICloneable
    {
        internal DictionaryProperty myDictionary;

        /// <summary>
        /// Constructor for <see cref="Dictionary" /> object
        /// </summary>
        internal Dictionary(DictionaryProperty dictionary)
        {
            // The given instance is kept without copying. Changes made through this Dictionary
            // show up in that property, and the reverse also holds.
            myDictionary = dictionary;
        }

        /// <summary>
        /// Constructor for empty Dictionary.
        /// </summary>
        public Dictionary()
        {
            myDictionary = new DictionaryProperty();
        }
        
        /// <summary>
        /// Dictionary copy constructor
        /// </summary>
        /// <param name="toCopy">dictionary to copy</param>
        public Dictionary(Dictionary toCopy)
        {
            // A null toCopy passes null to the DictionaryProperty constructor, which decides the
            // result.
            myDictionary = new DictionaryProperty(toCopy == null ? null : toCopy.myDictionary);
        }

        /// <summary>
        /// The amount of elements in the dictionary.
        /// </summary>
        public int Count
        {
            get
            {
                return myDictionary.Count;
            }
        }
        
        /// <summary>
        /// All of the elements in the dictionary.
        /// </summary>
        public DictionaryElement[] Elem
        {
            get
            {
                // A new array is built on every call, so replacing entries in it does not affect
                // the dictionary. Each wrapper holds the same underlying element object, however,
                // so setting Key or Item on a returned element changes the stored element.
                var returnList = new List<DictionaryElement>();

                foreach (var element in myDictionary.Elem)
                {
                    returnList.Add(new DictionaryElement(element));
                }
                return returnList.ToArray();
            }
        }

        /// <summary>
        /// Adds an element to the dictionary that is a Boolean.
        /// </summary>
        /// <param name="name">parameter name</param>
        /// <param name="value">parameter value</param>
        /// <returns>true if the Boolean was added successfully</returns>
        public bool AddBoolean(string name, bool value)
        {
            // The return value is the storage layer's result. No check is made here before the
            // call.
            return myDictionary.AddBoolean(name, value);
        }

        /// <summary>
        /// Adds an element to the dictionary that is a Boolean array.
        /// </summary>
        /// <param name="name">parameter name</param>
        /// <param name="value">parameter value</param>
        /// <returns>true if the array was added successfully</returns>
        public bool AddBooleanArray(string name, bool[] value)
        {
            // Public Array methods map to the storage Arr methods. Keep this mapping when adding a
            // type.
            return myDictionary.AddArrBoolean(name, value);
        }

        /// <summary>
        /// Adds an element to the dictionary that is a uint16.
        /// </summary>
        /// <param name="name">parameter name</param>
        /// <param name="value">parameter value</param>
        /// <returns>true if the uint16 was added successfully</returns>
        public bool AddU16(string name, ushort value)
        {
            return myDictionary.AddU16(name, value);
        }

        /// <summary>
        /// Adds an element to the dictionary that is a uint16 array.
        /// </summary>
        /// <param name="name">parameter name</param>
        /// <param name="value">parameter value</param>
        /// <returns>true if the array was added successfully</returns>
        public bool AddU16Array(string name, ushort[] value)
        {
            return myDictionary.AddArrU16(name, value);
        }

        /// <summary>
        /// Adds an element to the dictionary that is a uint32
        /// </summary>
        /// <param name="name">parameter name</param>
        /// <param name="value">parameter value</param>
        /// <returns>true if the uint32 was added successfully</returns>
        public bool AddU32(string name, uint value)
        {
            return myDictionary.AddU32(name, value);
        }

        /// <summary>
        /// Adds an element to the dictionary that is a uint32 array
        /// </summary>
        /// <param name="name">parameter name</param>
        /// <param name="value">parameter value</param>
        /// <returns>true if the array was added successfully</returns>
        public bool AddU32Array(string name, uint[] value)
        {
            return myDictionary.AddArrU32(name, value);
        }

        /// <summary>
        /// Adds an element to the dictionary that is a uint64
        /// </summary>
        /// <param name="name">parameter name</param>
        /// <param name="value">parameter value</param>
        /// <returns>true if the uint64 was added successfully</returns>
        public bool AddU64(string name, ulong value)
        {
            return myDictionary.AddU64(name, value);
        }

        /// <summary>
        /// Adds an element to the dictionary that is a uint64 array
        /// </summary>
        /// <param name="name">parameter name</param>
        /// <param name="value">parameter value</param>
        /// <returns>true if the array was added successfully</returns>
        public bool AddU64Array(string name, ulong[] value)
        {
            return myDictionary.AddArrU64(name, value);
        }

        /// <summary>
        /// Adds an element to the dictionary that is a int16
        /// </summary>
        /// <param name="name">parameter name</param>
        /// <param name="value">parameter value</param>
        /// <returns>true if the int16 was added successfully</returns>
        public bool AddI16(string name, short value)
        {
            return myDictionary.AddI16(name, value);
        }

        /// <summary>
        /// Adds an element to the dictionary that is a int16 array
        /// </summary>
        /// <param name="name">parameter name</param>
        /// <param name="value">parameter value</param>
        /// <returns>true if the array was added successfully</returns>
        public bool AddI16Array(string name, short[] value)
        {
            return myDictionary.AddArrI16(name, value);
        }

        /// <summary>
        /// Adds an element to the dictionary that is a int32
        /// </summary>
        /// <param name="name">parameter name</param>
        /// <param name="value">parameter value</param>
        /// <returns>true if the int32 was added successfully</returns>
        public bool AddI32(string name, int value)
        {
            return myDictionary.AddI32(name, value);
        }

        /// <summary>
        /// Adds an element to the dictionary that is a int32 array
        /// </summary>
        /// <param name="name">parameter name</param>
        /// <param name="value">parameter value</param>
        /// <returns>true if the array was added successfully</returns>
        public bool AddI32Array(string name, int[] value)
        {
            return myDictionary.AddArrI32(name, value);
        }

        /// <summary>
        /// Adds an element to the dictionary that is a int64
        /// </summary>
        /// <param name="name">parameter name</param>
        /// <param name="value">parameter value</param>
        /// <returns>true if the int64 was added successfully</returns>
        public bool AddI64(string name, long value)
        {
            return myDictionary.AddI64(name, value);
        }

        /// <summary>
        /// Adds an element to the dictionary that is a int64 array
        /// </summary>
        /// <param name="name">parameter name</param>
        /// <param name="value">parameter value</param>
        /// <returns>true if the array was added successfully</returns>
        public bool AddI64Array(string name, long[] value)
        {
            return myDictionary.AddArrI64(name, value);
        }

        /// <summary>
        /// Adds an element to the dictionary that is a double
        /// </summary>
        /// <param name="name">parameter name</param>
        /// <param name="value">parameter value</param>
        /// <returns>true if the double was added successfully</returns>
        public bool AddDouble(string name, double value)
        {
            return myDictionary.AddDouble(name, value);
        }

        /// <summary>
        /// Adds an element to the dictionary that is a double array
        /// </summary>
        /// <param name="name">parameter name</param>
        /// <param name="value">parameter value</param>
        /// <returns>true if the array was added successfully</returns>
        public bool AddDoubleArray(string name, double[] value)
        {
            return myDictionary.AddArrDouble(name, value);
        }

        /// <summary>
        /// Adds an element to the dictionary that is a string
        /// </summary>
        /// <param name="name">parameter name</param>
        /// <param name="value">parameter value</param>
        /// <returns>true if the string was added successfully</returns>
        public bool AddString(string name, string value)
        {
            return myDictionary.AddString(name, value);
        }

        /// <summary>
        /// Adds an element to the dictionary that is a string array
        /// </summary>
        /// <param name="name">parameter name</param>
        /// <param name="value">parameter value</param>
        /// <returns>true if the array was added successfully</returns>
        public bool AddStringArray(string name, string[] value)
        {
            return myDictionary.AddArrString(name, value);
        }

        /// <summary>
        /// Clears the dictionary
        /// </summary>
        public void Clear()
        {
            myDictionary.Clear();
        }

        /// <summary>
        /// Reachable only through an ICloneable cast. The storage layer makes the copy, and the
        /// internal constructor wraps it without copying again.
        /// </summary>
        object ICloneable.Clone()
        {
            return new Dictionary(myDictionary.Clone());
        }

        /// <summary>
        /// Returns a Boolean in the dictionary.
        /// </summary>
        /// <param name="name">name of the parameter</param>
        /// <param name="value">value of the parameter</param>
        /// <returns>true if the element was successfully retrieved</returns>
        public bool GetBoolean(string name, out bool value)
        {
            // The public name GetBoolean maps to the storage name GetBool.
            return myDictionary.GetBool(name, out value);
        }

        /// <summary>
        /// Returns a Boolean array in the dictionary.
        /// </summary>
        /// <param name="name">name of the parameter</param>
        /// <param name="value">value of the parameter</param>
        /// <returns>true if the element was successfully retrieved</returns>
        public bool GetBooleanArray(string name, out bool[] value)
        {
            return myDictionary.GetArrBoolean(name, out value);
        }

        /// <summary>
        /// Returns a uint16 in the dictionary.
        /// </summary>
        /// <param name="name">name of the parameter</param>
        /// <param name="value">value of the parameter</param>
        /// <returns>true if the element was successfully retrieved</returns>
        public bool GetU16(string name, out ushort value)
        {
            return myDictionary.GetU16(name, out value);
        }

        /// <summary>
        /// Returns a uint16 array in the dictionary.
        /// </summary>
        /// <param name="name">name of the parameter</param>
        /// <param name="value">value of the parameter</param>
        /// <returns>true if the element was successfully retrieved</returns>
        public bool GetU16Array(string name, out ushort[] value)
        {
            return myDictionary.GetArrU16(name, out value);
        }

        /// <summary>
        /// Returns a uint32 in the dictionary.
        /// </summary>
        /// <param name="name">name of the parameter</param>
        /// <param name="value">value of the parameter</param>
        /// <returns>true if the element was successfully retrieved</returns>
        public bool GetU32(string name, out uint value)
        {
            return myDictionary.GetU32(name, out value);
        }

        /// <summary>
        /// Returns a uint32 array in the dictionary.
        /// </summary>
        /// <param name="name">name of the parameter</param>
        /// <param name="value">value of the parameter</param>
        /// <returns>true if the element was successfully retrieved</returns>
        public bool GetU32Array(string name, out uint[] value)
        {
            return myDictionary.GetArrU32(name, out value);
        }

        /// <summary>
        /// Returns a uint64 in the dictionary.
        /// </summary>
        /// <param name="name">name of the parameter</param>
        /// <param name="value">value of the parameter</param>
        /// <returns>true if the element was successfully retrieved</returns>
        public bool GetU64(string name, out ulong value)
        {
            return myDictionary.GetU64(name, out value);
        }

        /// <summary>
        /// Returns a uint64 array in the dictionary.
        /// </summary>
        /// <param name="name">name of the parameter</param>
        /// <param name="value">value of the parameter</param>
        /// <returns>true if the element was successfully retrieved</returns>
        public bool GetU64Array(string name, out ulong[] value)
        {
            return myDictionary.GetArrU64(name, out value);
        }

        /// <summary>
        /// Returns a int16 in the dictionary.
        /// </summary>
        /// <param name="name">name of the parameter</param>
        /// <param name="value">value of the parameter</param>
        /// <returns>true if the element was successfully retrieved</returns>
        public bool GetI16(string name, out short value)
        {
            return myDictionary.GetI16(name, out value);
        }

        /// <summary>
        /// Returns a int16 array in the dictionary.
        /// </summary>
        /// <param name="name">name of the parameter</param>
        /// <param name="value">value of the parameter</param>
        /// <returns>true if the element was successfully retrieved</returns>
        public bool GetI16Array(string name, out short[] value)
        {
            return myDictionary.GetArrI16(name, out value);
        }

        /// <summary>
        /// Returns a int32 in the dictionary.
        /// </summary>
        /// <param name="name">name of the parameter</param>
        /// <param name="value">value of the parameter</param>
        /// <returns>true if the element was successfully retrieved</returns>
        public bool GetI32(string name, out int value)
        {
            return myDictionary.GetI32(name, out value);
        }

        /// <summary>
        /// Returns a int32 array in the dictionary.
        /// </summary>
        /// <param name="name">name of the parameter</param>
        /// <param name="value">value of the parameter</param>
        /// <returns>true if the element was successfully retrieved</returns>
        public bool GetI32Array(string name, out int[] value)
        {
            return myDictionary.GetArrI32(name, out value);
        }

        /// <summary>
        /// Returns a int64 in the dictionary.
        /// </summary>
        /// <param name="name">name of the parameter</param>
        /// <param name="value">value of the parameter</param>
        /// <returns>true if the element was successfully retrieved</returns>
        public bool GetI64(string name, out long value)
        {
            return myDictionary.GetI64(name, out value);
        }

        /// <summary>
        /// Returns a int64 array in the dictionary.
        /// </summary>
        /// <param name="name">name of the parameter</param>
        /// <param name="value">value of the parameter</param>
        /// <returns>true if the element was successfully retrieved</returns>
        public bool GetI64Array(string name, out long[] value)
        {
            return myDictionary.GetArrI64(name, out value);
        }

        /// <summary>
        /// Returns a double in the dictionary.
        /// </summary>
        /// <param name="name">name of the parameter</param>
        /// <param name="value">value of the parameter</param>
        /// <returns>true if the element was successfully retrieved</returns>
        public bool GetDouble(string name, out double value)
        {
            return myDictionary.GetDouble(name, out value);
        }

        /// <summary>
        /// Returns a double array in the dictionary.
        /// </summary>
        /// <param name="name">name of the parameter</param>
        /// <param name="value">value of the parameter</param>
        /// <returns>true if the element was successfully retrieved</returns>
        public bool GetDoubleArray(string name, out double[] value)
        {
            return myDictionary.GetArrDouble(name, out value);
        }

        /// <summary>
        /// Returns a string in the dictionary.
        /// </summary>
        /// <param name="name">name of the parameter</param>
        /// <param name="value">value of the parameter</param>
        /// <returns>true if the element was successfully retrieved</returns>
        public bool GetString(string name, out string value)
        {
            return myDictionary.GetString(name, out value);
        }

        /// <summary>
        /// Returns a string array in the dictionary.
        /// </summary>
        /// <param name="name">name of the parameter</param>
        /// <param name="value">value of the parameter</param>
        /// <returns>true if the element was successfully retrieved</returns>
        public bool GetStringArray(string name, out string[] value)
        {
            return myDictionary.GetArrString(name, out value);
        }

        /// <summary>
        /// Removes and element from the dictionary
        /// </summary>
        /// <param name="key">name of the parameter to remove</param>
        /// <returns>true if the element was sucessfully removed</returns>
        public bool RemoveElement(string key)
        {
            // Returns the storage layer's result. Nothing is checked here first.
            return myDictionary.RemoveElement(key);
        }
    }

    /// <summary>
    /// Represents a single element in the <see cref="Dictionary"/>.
    /// </summary>
    public class DictionaryElement : ICloneable
    {
        internal SystemStorage.DictionaryElement myElem;

        /// <summary>
        /// Constructor for <see cref="DictionaryElement" /> object
        /// </summary>
        internal DictionaryElement(SystemStorage.DictionaryElement element)
        {
            myElem = element;
        }
        
        /// <summary>
        /// Copy constructor for <see cref="DictionaryElement" /> object
        /// </summary>
        /// <param name="toCopy">
        /// DictionaryElement to copy
        /// </param>
        public DictionaryElement(DictionaryElement toCopy)
        {
            // A null toCopy passes null to the storage constructor.
            myElem = new SystemStorage.DictionaryElement(toCopy == null ? null : toCopy.myElem);
        }

        /// <summary>
        /// Represents the value of the Dictionary element.
        /// </summary>
        public object Item
        {
            get { return myElem.Item; }
            // Any object can be assigned here. Whatever type checking exists happens in the
            // storage element.
            set { myElem.Item = value; }
        }

        /// <summary>
        /// Represents the name of the Dictionary element.
        /// </summary>
        public string Key
        {
            get { return myElem.Key; }
            set { myElem.Key = value; }
        }

        /// <summary>
        /// Reachable only through an ICloneable cast. The storage element is cloned and then
        /// wrapped without a second copy.
        /// </summary>
        object ICloneable.Clone()
        {
            return new DictionaryElement(myElem.Clone());
        }
    }
}
