/*
 * Represents a database section node that stores an alias and a checksum text as string
 * properties. The public constructors create the node, let Initialize write empty defaults, and
 * then set the alias to the name and the checksum text to the given value. The one-argument
 * constructor leaves the checksum text empty.
 */
using System.Text;
using NationalInstruments.VeriStand.Internal;
using NationalInstruments.VeriStand.SystemStorage;

namespace NationalInstruments.VeriStand.SystemDefinitionAPI
{   
    public class Database : Section
    {
        internal Database(BaseNodeType node)
        {
            myNode = (SectionType)node;
        }

        internal Database(SectionType node)
        {
            myNode = node;
        }

        internal Database()
        {
            myNode = null;
        }

        public Database(string Name, string MD5)
        {
            myNode = new SectionType(Name, "324b18e1-6d08-49a2-8541-607bc6c74f0b");
            Initialize();
            // The alias starts out equal to the section name passed in.
            _Alias = Name;
            _MD5 = MD5;
        }

        public Database(string Name) : this(Name, string.Empty)
        {
        }

        ~Database()
        {
            myNode = null;
        }

        internal override void Initialize()
        {
            base.Initialize();
            // These keys must match the ones used by _Alias and _MD5 below.
            myNode.SetStringProperty("user.CD.DB alias", string.Empty);
            myNode.SetStringProperty("user.CD.MD5", string.Empty);
        }

        internal virtual string _Alias
        {
            get
            {
                string tmpVal;
                myNode.GetStringProperty("user.CD.DB alias", out tmpVal);
 
	            return tmpVal;
            }
            set
            {
                myNode.SetStringProperty("user.CD.DB alias", value);
            }
        }

        internal virtual string _MD5
        {
            get
            {
                string tmpVal;
                myNode.GetStringProperty("user.CD.MD5", out tmpVal);
 
	            return tmpVal;
            }
            set
            {
                myNode.SetStringProperty("user.CD.MD5", value);
            }
        }

        public virtual byte[] MD5
        {		
			get
			{
				string md5_str = _MD5;
				// Returns the stored characters as ASCII bytes, one per character, so a
				// 32-character string gives 32 bytes and an empty one gives an empty array. Any
				// non-ASCII character becomes '?'.
				return Encoding.ASCII.GetBytes(md5_str);
			}
		}
    }
}
