/*
 * A TreeNode with a flag recording whether its child folders have been added, plus a path getter
 * that strips a leading root label from FullPath. Every constructor starts the flag false, and
 * only SubFoldersAdded changes it.
 */
using System;
using System.Windows.Forms;

namespace DllShare
{
	public class TreeNodeEx : TreeNode
	{
		private bool isSubFoldersAdded;

		/// <summary>
		/// Class constructor.
		/// </summary>
		public TreeNodeEx()
		{
			InitializeComponent();
		}

		public TreeNodeEx(string text)
			: base(text)
		{
			InitializeComponent();
		}

		public TreeNodeEx(string text, TreeNodeEx[] children)
			: base(text, children)
		{
			InitializeComponent();
		}

		public TreeNodeEx(string text, int imageIndex, int selectedImageIndex)
			: base(text, imageIndex, selectedImageIndex)
		{
			InitializeComponent();
		}

		public TreeNodeEx(string text, int imageIndex, int selectedImageIndex, TreeNodeEx[] children)
			: base(text, imageIndex, selectedImageIndex, children)
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.isSubFoldersAdded = false;
		}

		public bool SubFoldersAdded
		{
			get
			{
				return this.isSubFoldersAdded;
			}
			set
			{
				this.isSubFoldersAdded = value;
			}
		}

		public string GetFullPath()
		{
			// "マイコンピュータ" is 8 characters, so skipping 9 also drops the separator after it, e.g.
			// "マイコンピュータ\C:\Temp" becomes "C:\Temp". The root node itself gives "".
			if(this.FullPath.IndexOf("マイコンピュータ")==0)
			{
				// FullPath joins node texts with the owning TreeView's PathSeparator, so the skip
				// assumes a one-character separator. A node not yet in a TreeView throws
				// InvalidOperationException on FullPath.
				return this.FullPath.Substring(Math.Min(9, this.FullPath.Length));
			}
			else
			{
				return this.FullPath;
			}
		}
	}
}
