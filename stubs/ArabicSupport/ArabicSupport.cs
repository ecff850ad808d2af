// An empty placeholder for the ArabicSupport library, which SignupController imports but does not call.
namespace ArabicSupport {
	class Placeholder {
	}
}
