/*
 * Parameterless delegate that returns an IJsonWrapper.
 */
namespace HSP.LitJson {
	public delegate IJsonWrapper WrapperFactory ();
}
