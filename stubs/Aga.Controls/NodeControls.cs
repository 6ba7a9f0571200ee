// Replacement for Aga.Controls (not served on NuGet): only the members this program calls.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;

namespace Aga.Controls.Tree.NodeControls
{
	/// <summary>
	/// Draws one value of a row inside its ParentColumn. The value is the property named
	/// DataPropertyName of the row's model object (the node's Tag); a missing property gives null.
	/// </summary>
	[ToolboxItem(false)]
	public abstract class NodeControl : Component
	{
		private static readonly Dictionary<KeyValuePair<Type, string>, PropertyInfo> s_properties = new Dictionary<KeyValuePair<Type, string>, PropertyInfo>();

		public TreeColumn ParentColumn { get; set; }

		public int LeftMargin { get; set; }

		public string DataPropertyName { get; set; }

		internal object GetValue(TreeNodeAdv node)
		{
			object tag = node.Tag;
			if (tag == null)
				return null;
			if (string.IsNullOrEmpty(DataPropertyName))
				return tag;

			KeyValuePair<Type, string> key = new KeyValuePair<Type, string>(tag.GetType(), DataPropertyName);
			PropertyInfo property;
			lock (s_properties)
			{
				if (!s_properties.TryGetValue(key, out property))
				{
					property = tag.GetType().GetProperty(DataPropertyName, BindingFlags.Public | BindingFlags.Instance);
					s_properties[key] = property;
				}
			}
			return property == null ? null : property.GetValue(tag, null);
		}

		internal abstract int MeasureWidth(Graphics g, TreeNodeAdv node, Font font);

		internal abstract void Draw(Graphics g, TreeNodeAdv node, Rectangle bounds, Font font, Color foreColor);
	}

	/// <summary>Shows an Image value at 16x16; the space is kept when the value is null.</summary>
	public class NodeIcon : NodeControl
	{
		private const int IconSize = 16;

		internal override int MeasureWidth(Graphics g, TreeNodeAdv node, Font font)
		{
			return IconSize;
		}

		internal override void Draw(Graphics g, TreeNodeAdv node, Rectangle bounds, Font font, Color foreColor)
		{
			Image image = GetValue(node) as Image;
			if (image != null)
				g.DrawImage(image, new Rectangle(bounds.X, bounds.Y + (bounds.Height - IconSize) / 2, IconSize, IconSize));
		}
	}

	/// <summary>Shows the value as text, trimmed to the cell. Editing is not offered.</summary>
	public class NodeTextBox : NodeControl
	{
		public NodeTextBox()
		{
			Trimming = StringTrimming.EllipsisCharacter;
		}

		public bool EditEnabled { get; set; }

		public bool IncrementalSearchEnabled { get; set; }

		public StringTrimming Trimming { get; set; }

		private string GetText(TreeNodeAdv node)
		{
			object value = GetValue(node);
			return value == null ? "" : value.ToString();
		}

		internal override int MeasureWidth(Graphics g, TreeNodeAdv node, Font font)
		{
			return (int)Math.Ceiling(g.MeasureString(GetText(node), font).Width);
		}

		internal override void Draw(Graphics g, TreeNodeAdv node, Rectangle bounds, Font font, Color foreColor)
		{
			using (StringFormat format = new StringFormat(StringFormatFlags.NoWrap))
			using (Brush brush = new SolidBrush(foreColor))
			{
				format.Trimming = Trimming;
				format.LineAlignment = StringAlignment.Center;
				g.DrawString(GetText(node), font, brush, bounds, format);
			}
		}
	}

	/// <summary>A NodeTextBox for whole numbers; shown the same way.</summary>
	public class NodeIntegerTextBox : NodeTextBox
	{
	}
}
