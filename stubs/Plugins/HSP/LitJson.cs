// Stand-in for the HSP SDK's copy of LitJson (HSP.LitJson): the names that the HSP files use, joined to the served
// LitJson package (the files' own parts of the copy, e.g. Condition and ExporterFunc, stay in the project). See README.md.
namespace HSP.LitJson
{
	public class JsonMapper : global::LitJson.JsonMapper { }

	public class JsonWriter : global::LitJson.JsonWriter { }

	public interface IJsonWrapper : global::LitJson.IJsonWrapper { }
}
