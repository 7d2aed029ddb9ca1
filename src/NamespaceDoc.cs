namespace Shell.NET.TextTabs {
	/// <summary>
	/// This file is used to document the namespace!
	/// </summary>
	class NamespaceDoc {
	}
}
