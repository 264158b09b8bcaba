// Stand-in for Microsoft.VisualBasic.dll (Operators, Information, Interaction, Strings, Conversions)
// on Mono, whose Debian package holds only the reference assembly: the members this project calls.
using System;
using System.Globalization;
using System.Windows.Forms;

namespace Microsoft.VisualBasic
{
	public enum MsgBoxResult { Ok = 1, Cancel = 2, Abort = 3, Retry = 4, Ignore = 5, Yes = 6, No = 7 }

	[Flags]
	public enum MsgBoxStyle
	{
		OkOnly = 0, OkCancel = 1, AbortRetryIgnore = 2, YesNoCancel = 3, YesNo = 4, RetryCancel = 5,
		Critical = 16, Question = 32, Exclamation = 48, Information = 64,
	}

	public static class Information
	{
		public static bool IsNothing(object Expression)
		{
			return Expression == null;
		}
	}

	public static class Strings
	{
		public static int Len(string Expression)
		{
			return Expression == null ? 0 : Expression.Length;
		}

		public static string Left(string str, int Length)
		{
			if (Length < 0) throw new ArgumentException("Length");
			if (str == null) return "";
			return Length >= str.Length ? str : str.Substring(0, Length);
		}

		public static string Right(string str, int Length)
		{
			if (Length < 0) throw new ArgumentException("Length");
			if (str == null) return "";
			return Length >= str.Length ? str : str.Substring(str.Length - Length);
		}
	}

	public static class Interaction
	{
		public static MsgBoxResult MsgBox(object Prompt, MsgBoxStyle Buttons = MsgBoxStyle.OkOnly, object Title = null)
		{
			MessageBoxIcon icon;
			switch ((int)Buttons & 0x70)
			{
				case 16: icon = MessageBoxIcon.Error; break;
				case 32: icon = MessageBoxIcon.Question; break;
				case 48: icon = MessageBoxIcon.Warning; break;
				case 64: icon = MessageBoxIcon.Information; break;
				default: icon = MessageBoxIcon.None; break;
			}
			string title = Title == null ? Application.ProductName : Title.ToString();
			DialogResult r = MessageBox.Show(Convert.ToString(Prompt), title, (MessageBoxButtons)((int)Buttons & 7), icon);
			// DialogResult and MsgBoxResult share their values
			return (MsgBoxResult)(int)r;
		}
	}
}

namespace Microsoft.VisualBasic.CompilerServices
{
	public static class Operators
	{
		// VB's string compare: Nothing is "", binary compare is ordinal, text compare ignores case
		public static int CompareString(string Left, string Right, bool TextCompare)
		{
			Left = Left ?? "";
			Right = Right ?? "";
			int r = TextCompare
				? CultureInfo.CurrentCulture.CompareInfo.Compare(Left, Right, CompareOptions.IgnoreCase | CompareOptions.IgnoreKanaType | CompareOptions.IgnoreWidth)
				: string.CompareOrdinal(Left, Right);
			return Math.Sign(r);
		}
	}

	public static class Conversions
	{
		public static string ToString(object Value)
		{
			if (Value == null) return null;
			IConvertible c = Value as IConvertible;
			return c != null ? c.ToString(CultureInfo.CurrentCulture) : Value.ToString();
		}
	}
}
