/*
 * Lists the four authorization states as fixed integers, zero through three.
 */
namespace CyveBex.Internal.IdfaAuthorization {
	internal enum IdfaAuthorizationStatus {
		NotDetermined = 0,
		Restricted = 1,
		Denied = 2,
		Authorized = 3
	}
}
