using System;
using NationalInstruments.VeriStand.SystemStorage;

namespace NationalInstruments.VeriStand.SystemDefinitionAPI
{
	/// <summary>
    /// Enum representing the states of a model command
    /// </summary>
    public enum ModelCommandState
	{
		/// <summary>
        /// Start
        /// </summary>
        Start,
        /// <summary>
        /// Pause
        /// </summary>
        Pause,
        /// <summary>
        /// Reset
        /// </summary>
        Reset,
        /// <summary>
        /// Save
        /// </summary>
        Save,
        /// <summary>
        /// Restore
        /// </summary>
        Restore
	}
	/// <summary>
    /// Specialized channel class representing a model command
    /// </summary>
	public class ModelCommand : Channel
	{
		/// <summary>
        /// The initial state for the model command
        /// </summary>
        public ModelCommandState InitialState
        {
            get
            {
                // An empty default reads as Start. Otherwise the first element is cast to the
                // enum, so a stored 2.0 reads as Reset.
                if (_DefaultValue.Length > 0)
                    return (ModelCommandState)_DefaultValue[0];
                else
                    return ModelCommandState.Start; // Default value for Initial State
            }
            set
            {
                // The default is replaced with one element holding the enum's number. For example,
                // Save becomes { 3.0 }.
                _DefaultValue = new double[] { (int)value };
            }
        }

        /// <summary>
        /// An internal constructor which requires a BaseNodeType parameter specifying the internal SystemStorageAPI node.
        /// Do not use this constructor.
        /// </summary>
        internal ModelCommand(SystemStorage.BaseNodeType node)
        {
            myNode = (ChannelType)node;
        }

        /// <summary>
        /// An internal constructor which requires a ChannelType parameter specifying the internal SystemStorageAPI node.
        /// Do not use this constructor.
        /// </summary>
        internal ModelCommand(SystemStorage.ChannelType node)
        {
            myNode = node;
        }

        /// <summary>
        /// Do not use this constructor.
        /// </summary>
        internal ModelCommand() { myNode = null; }

        internal ModelCommand(string Name, ushort InitialState)
        {
            myNode = new ChannelType(Name, "03D3BABE-1485-13A6-56C34B877844B2C1");
            // Set defaults for all channel properties
            this.Initialize();
            // This is set after Initialize so the given state replaces the default. It is not
            // range-checked against ModelCommandState.
            _DefaultValue = new double[] { InitialState };
        }

        ~ModelCommand()
        {
            myNode = null;
        }

        internal override void Initialize()
        {
            base.Initialize();
            // The description text and the value table both map 0–4 in ModelCommandState order.
            // Reordering the enum changes what stored values mean.
            _Description = "0: Start\r\n1: Pause\r\n2: Reset\r\n3: Save\r\n4: Restore";
            _BitFields = K_READABLE | K_WRITABLE;
            _Units = string.Empty;
            ChannelType.SetValueTable((ChannelType)myNode, new string[] { "Start", "Pause", "Reset", "Save", "Restore" }, new double[] { 0d, 1d, 2d, 3d, 4d });
        }
	}
}
