/*
 * Five Condition values, internal because no access modifier is given.
 */
namespace HSP.LitJson {
	enum Condition {
		InArray,
		InObject,
		NotAProperty,
		Property,
		Value
	}
}
