using System.Windows.Forms;
using Microsoft.VisualBasic;

namespace PMCNTGD
{
	static class basMoveForm
	{
		private const float STD_RATIO_X = 2.0f;
		private const float STD_RATIO_Y = 2.8f;
	}
}
