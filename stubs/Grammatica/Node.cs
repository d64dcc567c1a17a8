// Stand-in for the Grammatica parser runtime's parse-tree node (PerCederberg.Grammatica.Runtime.Node), written from the formula compiler's needs.
using System.Collections.Generic;

namespace PerCederberg.Grammatica.Runtime
{
	/// <summary>
	/// A node of a parse tree: its kind, the text it was read from, where that text starts, and its children.
	/// </summary>
	public class Node
	{
		private string name;
		private string image;
		private int position;
		private List<Node> children = new List<Node>();

		public Node(string name, string image, int position)
		{
			this.name = name;
			this.image = image;
			this.position = position;
		}

		public string Name
		{
			get { return this.name; }
		}

		public string Image
		{
			get { return this.image; }
		}

		/// <summary>
		/// The index in the parsed text where the node starts.
		/// </summary>
		public int Position
		{
			get { return this.position; }
		}

		public List<Node> Children
		{
			get { return this.children; }
		}
	}
}
