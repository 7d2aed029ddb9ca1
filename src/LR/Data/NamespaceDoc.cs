namespace LR.Data {
	/// <summary>
	/// This file is used to document the namespace!
	/// </summary>
	class NamespaceDoc {
	}
}
