/*
 * Kinds of input control a parameter can be edited with.
 */
namespace DorneRix.Provider.TranslationProvider.ViewModel
{
	public enum ParameterControlKind
	{
		Slider,
		Combo,
		Number,
		TextBox
	}
}
