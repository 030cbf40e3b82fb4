// Stand-in for OpenNETCF.Windows.Forms.ButtonEx and OpenNETCF.Drawing.ContentAlignment of the
// OpenNETCF Smart Device Framework, which no package registry serves: a Button with the members
// MainForm and GameOptionsForm set.
using System;
using System.Windows.Forms;

namespace OpenNETCF.Drawing
{
	public enum ContentAlignment
	{
		MiddleCenter
	}
}

namespace OpenNETCF.Windows.Forms
{
	public class ButtonEx : Button
	{
		private BorderStyle borderStyle = BorderStyle.FixedSingle ;
		private bool transparentImage ;

		/// <summary>
		/// None draws the button flat, without a border.
		/// </summary>
		public BorderStyle BorderStyle
		{
			get
			{
				return borderStyle ;
			}
			set
			{
				borderStyle = value ;
				FlatStyle = (value == BorderStyle.None) ? FlatStyle.Flat : FlatStyle.Standard ;
				FlatAppearance.BorderSize = (value == BorderStyle.None) ? 0 : 1 ;
			}
		}

		public new OpenNETCF.Drawing.ContentAlignment ImageAlign
		{
			get
			{
				return (OpenNETCF.Drawing.ContentAlignment)Enum.Parse(typeof(OpenNETCF.Drawing.ContentAlignment), base.ImageAlign.ToString()) ;
			}
			set
			{
				base.ImageAlign = (System.Drawing.ContentAlignment)Enum.Parse(typeof(System.Drawing.ContentAlignment), value.ToString()) ;
			}
		}

		public bool TransparentImage
		{
			get
			{
				return transparentImage ;
			}
			set
			{
				transparentImage = value ;
			}
		}
	}
}
