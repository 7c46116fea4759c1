using NationalInstruments.VeriStand.SystemDefinitionAPI;

namespace NationalInstruments.VeriStand.SystemDefinitionAPI
{
	/// <summary>
	/// Represents either a single constant value or a channel (and its live value).
	/// </summary>
	public struct ValueSource
	{
		/// <summary>
		/// Constructs a new ValueSource that represents a constant value.
		/// </summary>
		/// <param name="Constant">Constant value.</param>
		public ValueSource(double Constant)
			: this(true, null, Constant)
		{
		}

		/// <summary>
		/// Constructs a new ValueSource that represents a channel.
		/// </summary>
		/// <param name="Channel">Represented channel</param>
		public ValueSource(BaseNode Channel)
			: this(false, Channel, 0.0)
		{
		}

		/// <summary>
		/// True if this ValueSource for a constant value, false otherwise.
		/// </summary>
		public readonly bool isConstant;

		/// <summary>
		/// Represented Channel. Valid only if isConstant = false.
		/// </summary>
		public readonly BaseNode Channel;

		/// <summary>
		/// Represented Constant. Valid only if isConstant = true.
		/// </summary>
		public readonly double Constant;

		/// <summary>
		/// Only the two public constructors call this, so the unused member is always null or 0.0.
		/// A default(ValueSource) has isConstant false and a null Channel.
		/// </summary>
		private ValueSource(bool isConstant, BaseNode Channel, double Constant)
		{
			this.isConstant = isConstant;
			this.Channel = Channel;
			this.Constant = Constant;
		}
	}
}
