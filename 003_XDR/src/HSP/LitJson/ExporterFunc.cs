/*
 * An internal object-typed delegate and a public generic one, each taking a value and a
 * JsonWriter.
 */
namespace HSP.LitJson {
	internal delegate void ExporterFunc (object obj, JsonWriter writer);
	public delegate void ExporterFunc<T> (T obj, JsonWriter writer);
}
