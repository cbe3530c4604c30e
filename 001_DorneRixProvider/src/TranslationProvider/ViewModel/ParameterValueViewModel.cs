using System.Globalization;
using DorneRix.Provider.API.Abstractions;
using DorneRix.Provider.Model;

namespace DorneRix.Provider.TranslationProvider.ViewModel
{
	/// <summary>
	/// One request parameter of the connection editor: what the provider declares of it and the value entered
	/// (empty means not sent).
	/// </summary>
	public class ParameterValueViewModel : BaseModel
	{
		private string _value;

		public ParameterValueViewModel(string name, ParameterCapability capability, object value)
		{
			Name = name;
			Capability = capability ?? new ParameterCapability();
			_value = value == null ? string.Empty : System.Convert.ToString(value, CultureInfo.InvariantCulture);
		}

		public string Name { get; }

		public ParameterCapability Capability { get; }

		/// <summary>A slider for a number with a range, a number box, a true/false choice or a text box.</summary>
		public ParameterControlKind Kind
		{
			get
			{
				switch (Capability.Type)
				{
					case "number" when Capability.Minimum.HasValue && Capability.Maximum.HasValue: return ParameterControlKind.Slider;
					case "number":
					case "integer": return ParameterControlKind.Number;
					case "boolean": return ParameterControlKind.Combo;
					default: return ParameterControlKind.TextBox;
				}
			}
		}

		public string Value
		{
			get => _value;
			set
			{
				_value = value ?? string.Empty;
				OnPropertyChanged(nameof(Value));
			}
		}

		/// <summary>The value in the parameter's type; false when the text is not one.</summary>
		public bool TryGetTypedValue(out object value)
		{
			value = null;
			var text = (_value ?? string.Empty).Trim();
			switch (Capability.Type)
			{
				case "integer" when long.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out var integer):
					value = integer;
					return true;
				case "number" when double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out var number):
					value = number;
					return true;
				case "boolean" when bool.TryParse(text, out var flag):
					value = flag;
					return true;
				case "integer":
				case "number":
				case "boolean":
					return false;
				default:
					value = text;
					return true;
			}
		}
	}
}
