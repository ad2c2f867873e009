/*
 * Switches the dispensing control between its single-Y and double-Y layouts. ExDoubleY fetches tag
 * strings from StringTable once, then adds or strips them on the off and on texts of many MyButton
 * controls through InsertTag, AppendTag and RemoveTag. Those helpers use GetShowText and
 * SetShowText to pick the text. It also edits group box captions and jog labels, attaches or
 * detaches 平台B from DismyTabControl1, and sets visibility from IsDoubleY, IsDoublePanle, IsUV,
 * IsUVCylinder and IsPlatformCylinder. Calling it again with the same flags changes no texts or
 * parents further, because every tag and caption edit first checks Contains.
 */
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using PLC.Control.Control;

namespace PLC.Dispensing.Dis
{
	public partial class DisControl : UserControl
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void ExDoubleY()
		{
			// The tags are read once so every helper call below compares and edits the same
			// strings.
			string tagA = StringTable.Instance.Get(25760);
			string tagB = StringTable.Instance.Get(25776);
			string tagUV = StringTable.Instance.Get(31248);
			string tagPanel = StringTable.Instance.Get(31256);

			// Each button is edited twice, first its off text (false) and then its on text (true),
			// so both states carry the same tags.
			if (IsDoubleY)
			{
				InsertTag(p单元A启用, false, tagA);
				InsertTag(p固化A升降, false, tagA);
				InsertTag(p固化A位置, false, tagA);
				InsertTag(pUVA, false, tagUV);
				InsertTag(p取料A位置, false, tagA);
				InsertTag(p放料A位置, false, tagA);
				InsertTag(p平台A升降, false, tagA);
				InsertTag(p平台A真空1, false, tagA);
				InsertTag(p平台A真空2, false, tagA);
				InsertTag(p校准A, false, tagA);
				InsertTag(p基准A1, false, tagA);
				InsertTag(p基准B1, false, tagB);
				InsertTag(p基准A2, false, tagA);
				InsertTag(p基准B2, false, tagB);
				// The panel tag goes at the end of the text when IsDoublePanle is set and is
				// stripped otherwise, so calling again after only that flag changes updates these
				// buttons.
				if (IsDoublePanle)
				{
					AppendTag(p基准A1, false, tagPanel);
					AppendTag(p基准B1, false, tagPanel);
					AppendTag(p平台A真空1, false, tagPanel);
					AppendTag(p平台B真空1, false, tagPanel);
				}
				else
				{
					RemoveTag(p基准A1, false, tagPanel);
					RemoveTag(p基准B1, false, tagPanel);
					RemoveTag(p平台A真空1, false, tagPanel);
					RemoveTag(p平台B真空1, false, tagPanel);
				}

				InsertTag(p单元A启用, true, tagA);
				InsertTag(p固化A升降, true, tagA);
				InsertTag(p固化A位置, true, tagA);
				InsertTag(pUVA, true, tagUV);
				InsertTag(p取料A位置, true, tagA);
				InsertTag(p放料A位置, true, tagA);
				InsertTag(p平台A升降, true, tagA);
				InsertTag(p平台A真空1, true, tagA);
				InsertTag(p平台A真空2, true, tagA);
				InsertTag(p校准A, true, tagA);
				InsertTag(p基准A1, true, tagA);
				InsertTag(p基准A2, true, tagA);
				InsertTag(p基准B1, true, tagB);
				InsertTag(p基准B2, true, tagB);
				if (IsDoublePanle)
				{
					AppendTag(p基准A1, true, tagPanel);
					AppendTag(p基准B1, true, tagPanel);
					AppendTag(p平台A真空1, true, tagPanel);
					AppendTag(p平台B真空1, true, tagPanel);
				}
				else
				{
					RemoveTag(p基准A1, true, tagPanel);
					RemoveTag(p基准B1, true, tagPanel);
					RemoveTag(p平台A真空1, true, tagPanel);
					RemoveTag(p平台B真空1, true, tagPanel);
				}

				// The Contains guard keeps repeated calls from appending tagA to the caption more
				// than once.
				if (!平台A.Text.Contains(tagA))
				{
					平台A.Text = 平台A.Text + tagA;
				}
				if (!myGroupBoxA2.Text.Contains(tagA))
				{
					myGroupBoxA2.Text = myGroupBoxA2.Text + tagA;
				}
				if (!myGroupBoxA1.Text.Contains(tagA))
				{
					myGroupBoxA1.Text = myGroupBoxA1.Text + tagA;
				}
				JogAYU.OffShowText = StringTable.Instance.Get(31262);
				JogAYU.OnShowText = StringTable.Instance.Get(31262);
				JogAYD.OffShowText = StringTable.Instance.Get(31276);
				JogAYD.OnShowText = StringTable.Instance.Get(31276);
				lAY.Text = StringTable.Instance.Get(31290);
				lBY.Text = StringTable.Instance.Get(31300);
				// 平台B is reattached as a tab only when it has no parent.
				if (平台B.Parent == null)
				{
					平台B.Parent = DismyTabControl1;
				}
				myGroupBox8.Visible = true;
			}
			else
			{
				// Single-Y branch: the unit A tags are stripped from both texts, while the panel
				// tag still depends on IsDoublePanle.
				RemoveTag(p单元A启用, false, tagA);
				RemoveTag(p固化A升降, false, tagA);
				RemoveTag(p固化A位置, false, tagA);
				RemoveTag(pUVA, false, tagUV);
				RemoveTag(p取料A位置, false, tagA);
				RemoveTag(p放料A位置, false, tagA);
				RemoveTag(p平台A升降, false, tagA);
				RemoveTag(p平台A真空1, false, tagA);
				RemoveTag(p平台A真空2, false, tagA);
				RemoveTag(p校准A, false, tagA);
				RemoveTag(p基准A1, false, tagA);
				RemoveTag(p基准A2, false, tagA);
				if (IsDoublePanle)
				{
					AppendTag(p基准A1, false, tagPanel);
					AppendTag(p平台A真空1, false, tagPanel);
				}
				else
				{
					RemoveTag(p基准A1, false, tagPanel);
					RemoveTag(p平台A真空1, false, tagPanel);
				}

				RemoveTag(p单元A启用, true, tagA);
				RemoveTag(p固化A升降, true, tagA);
				RemoveTag(p固化A位置, true, tagA);
				RemoveTag(pUVA, true, tagUV);
				RemoveTag(p取料A位置, true, tagA);
				RemoveTag(p放料A位置, true, tagA);
				RemoveTag(p平台A升降, true, tagA);
				RemoveTag(p平台A真空1, true, tagA);
				RemoveTag(p平台A真空2, true, tagA);
				RemoveTag(p校准A, true, tagA);
				RemoveTag(p基准A1, true, tagA);
				RemoveTag(p基准A2, true, tagA);
				RemoveTag(p基准B1, true, tagB);
				RemoveTag(p基准B2, true, tagB);
				if (IsDoublePanle)
				{
					AppendTag(p基准A1, true, tagPanel);
					AppendTag(p平台A真空1, true, tagPanel);
				}
				else
				{
					RemoveTag(p基准A1, true, tagPanel);
					RemoveTag(p平台A真空1, true, tagPanel);
				}

				// Replace removes every occurrence of tagA from the caption, not only a trailing
				// one.
				if (平台A.Text.Contains(tagA))
				{
					平台A.Text = 平台A.Text.Replace(tagA, "");
				}
				if (myGroupBoxA2.Text.Contains(tagA))
				{
					myGroupBoxA2.Text = myGroupBoxA2.Text.Replace(tagA, "");
				}
				if (myGroupBoxA1.Text.Contains(tagA))
				{
					myGroupBoxA1.Text = myGroupBoxA1.Text.Replace(tagA, "");
				}
				JogAYU.OffShowText = StringTable.Instance.Get(31310);
				JogAYU.OnShowText = StringTable.Instance.Get(31310);
				JogAYD.OffShowText = StringTable.Instance.Get(31320);
				JogAYD.OnShowText = StringTable.Instance.Get(31320);
				lAY.Text = StringTable.Instance.Get(31330);
				lBY.Text = StringTable.Instance.Get(31338);
				// Setting Parent to null detaches the page from the tab control.
				if (平台B.Parent != null)
				{
					平台B.Parent = null;
				}
				myGroupBox8.Visible = false;
			}
			// Visibility is set after either branch, purely from the current flags. Some controls
			// depend on several flags, such as p基准B2, which shows only when both IsDoubleY and
			// IsDoublePanle are set.
			p单元B启用.Visible = IsDoubleY;
			JogBYU.Visible = IsDoubleY;
			JogBYD.Visible = IsDoubleY;
			p取料B位置.Visible = IsDoubleY;
			p放料B位置.Visible = IsDoubleY;
			p平台B升降.Visible = IsDoubleY;
			lZ.Visible = IsDoubleY;
			lZ1.Visible = IsDoubleY;
			AxisZ_Position.Visible = IsDoubleY;
			p基准B1.Visible = IsDoubleY;
			p基准B2.Visible = IsDoubleY && IsDoublePanle;
			p基准A2.Visible = IsDoublePanle;
			p平台B真空1.Visible = IsDoubleY;
			p平台B真空2.Visible = IsDoubleY && IsDoublePanle;
			p平台B升降.Visible = IsPlatformCylinder && IsDoubleY;
			p固化B升降.Visible = IsUV && IsDoubleY && IsUVCylinder;
			p固化B位置.Visible = IsUV && IsDoubleY;
			pUVB.Visible = IsUV && IsDoubleY;
		}

		/// <summary>
		/// Selects OnShowText when onText is true and OffShowText otherwise. SetShowText writes to
		/// the same property.
		/// </summary>
		private static string GetShowText(MyButton button, bool onText)
		{
			return onText ? button.OnShowText : button.OffShowText;
		}

		private static void SetShowText(MyButton button, bool onText, string text)
		{
			if (onText)
			{
				button.OnShowText = text;
			}
			else
			{
				button.OffShowText = text;
			}
		}

		/// <summary>
		/// Places the tag after the first two characters, so "ABCD" with tag "x" becomes "ABxCD".
		/// Texts shorter than two characters make Insert throw ArgumentOutOfRangeException, and a
		/// null text throws at Contains.
		/// </summary>
		private static void InsertTag(MyButton button, bool onText, string tag)
		{
			string text = GetShowText(button, onText);
			if (!text.Contains(tag))
			{
				SetShowText(button, onText, text.Insert(2, tag));
			}
		}

		/// <summary>
		/// Adds the tag at the end, and only when it is absent anywhere in the text.
		/// </summary>
		private static void AppendTag(MyButton button, bool onText, string tag)
		{
			string text = GetShowText(button, onText);
			if (!text.Contains(tag))
			{
				SetShowText(button, onText, text + tag);
			}
		}

		/// <summary>
		/// Replace deletes every occurrence of the tag, so "xAyA" with tag "A" becomes "xy".
		/// </summary>
		private static void RemoveTag(MyButton button, bool onText, string tag)
		{
			string text = GetShowText(button, onText);
			if (text.Contains(tag))
			{
				SetShowText(button, onText, text.Replace(tag, ""));
			}
		}
	}
}
