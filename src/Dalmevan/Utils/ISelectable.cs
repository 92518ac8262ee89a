/*
 * Contract for objects that expose a readable and writable selection flag.
 */
namespace Dalmevan.Utils {
	public interface ISelectable {
		bool IsSelected { get; set; }
	}
}
