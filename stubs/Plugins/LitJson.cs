// Stand-in for LitJson's two types that src/Assets/Scripts/LitJson/LitJsonTypes.cs names (no member is used).
namespace LitJson {
	
	public class JsonWriter {
	}
	
	public interface IJsonWrapper {
	}
}
