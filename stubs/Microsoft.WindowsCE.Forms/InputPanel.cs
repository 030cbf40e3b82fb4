// Stand-in for Microsoft.WindowsCE.Forms.InputPanel, the handheld's soft keyboard (a device):
// it keeps only Enabled, since a desktop has a keyboard of its own.
namespace Microsoft.WindowsCE.Forms
{
	public class InputPanel
	{
		private bool enabled ;

		public bool Enabled
		{
			get
			{
				return enabled ;
			}
			set
			{
				enabled = value ;
			}
		}
	}
}
