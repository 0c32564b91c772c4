/*
 * An internal object-to-object delegate and a public generic one mapping TJson to TValue.
 */
namespace HSP.LitJson {
	internal delegate object ImporterFunc (object input);
	public delegate TValue ImporterFunc<TJson, TValue> (TJson input);
}
