using System;
using System.Drawing;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Gartavan.ImageKit.Licensing;
namespace Gartavan.ImageKit.Win
{
	/// <summary>
	/// 썸네일 표시 컨트롤입니다 (배치, 그리기, 로딩)
	/// </summary>
	public partial class Thumbnail
	{
		#region Paint
		/// <summary>
		/// 컨트롤을 그림
		/// </summary>
		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			if (m_onResize && m_PictureBox != null)
			{
				// 배열 수가 바뀌면 Thumb 배열을 다시 만들고 처음부터 표시
				m_onResize = false;
				CreateImageBuffer();
				Display(true, Rectangle.Empty);
			}
			CalculateLayout();
			ClearBackground(e.Graphics, e.ClipRectangle);
			RedrawThumbnail(e.Graphics);
		}
		/// <summary>
		/// 화면상의 Thumb 배치와 스크롤 범위 계산
		/// </summary>
		private void CalculateLayout()
		{
			if (m_PictureBox == null)
			{
				return;
			}
			int width = ClientSize.Width;
			int height = ClientSize.Height;
			if (m_VScrollBar.Visible)
			{
				width -= m_VScrollBar.Width;
			}
			if (m_HScrollBar.Visible)
			{
				height -= m_HScrollBar.Height;
			}
			int spacingX = m_Style == ThumbnailStyle.Film ? 1 : m_ColumnSpacing;
			m_ImageBoxWidth = Math.Max(1, (width - m_RowSpacing * 2 - spacingX * (m_XSize - 1)) / m_XSize);
			m_ImageBoxHeight = Math.Max(1, (height - m_RowSpacing * 2 - m_ColumnSpacing * (m_YSize - 1)) / m_YSize);
			m_ColumnMargin = m_3dButtons ? FIXED_MARGIN + FIXED_3D : FIXED_MARGIN;
			m_RowMargin = m_ColumnMargin;
			if (m_ShowText)
			{
				// 텍스트 영역(m_RowMargin * 1.8)의 가운데에 글꼴이 테두리(위아래 2px)에 가리지 않고 들어가도록
				m_RowMargin = Math.Max(m_ColumnMargin, (Font.Height + 4) * 5 / 9 + 1);
			}
			for (int itemY = 0; itemY < m_YSize; itemY++)
			{
				for (int itemX = 0; itemX < m_XSize; itemX++)
				{
					int x, y;
					int index = GetBoxIndex(itemX, itemY);
					GetBoxPoint(itemX, itemY, out x, out y);
					m_PictureBox[index].Left = x;
					m_PictureBox[index].Top = y;
					m_PictureBox[index].Width = x + m_ImageBoxWidth;
					m_PictureBox[index].Height = y + m_ImageBoxHeight;
				}
			}
			// 전체 배열 크기 (화면보다 작으면 화면 크기)
			if (m_ScrollDirection == ThumbnailScrollDirection.Vertical)
			{
				m_ArrayWidth = m_XSize;
				m_ArrayHeight = Math.Max(m_YSize, (m_TotalImages + m_XSize - 1) / m_XSize);
			}
			else
			{
				m_ArrayHeight = m_YSize;
				m_ArrayWidth = Math.Max(m_XSize, (m_TotalImages + m_YSize - 1) / m_YSize);
			}
		}
		/// <summary>
		/// 스크롤 방향의 스크롤바 표시 또는 숨김
		/// </summary>
		/// <param name="show">표시 여부 (필요한 경우에만 표시)</param>
		/// <param name="rect">다시 그릴 영역 (비어 있으면 전체)</param>
		private void Display(bool show, Rectangle rect)
		{
			if (m_VScrollBar == null || m_HScrollBar == null)
			{
				return;
			}
			bool vertical = m_ScrollDirection == ThumbnailScrollDirection.Vertical;
			int pageLines = vertical ? m_YSize : m_XSize;
			int lineItems = vertical ? m_XSize : m_YSize;
			int lines = (m_TotalImages + lineItems - 1) / lineItems;
			m_needRaiseScrollBar = lines > pageLines;
			if (vertical)
			{
				m_ArrayY = m_ArrayStart / m_XSize;
			}
			else
			{
				m_ArrayX = m_ArrayStart / m_YSize;
			}
			ScrollBar bar = vertical ? (ScrollBar)m_VScrollBar : m_HScrollBar;
			bool visible = show && m_Scrollbar && m_needRaiseScrollBar;
			if (visible)
			{
				bar.Minimum = 0;
				bar.Maximum = lines - 1;
				bar.LargeChange = pageLines;
				bar.SmallChange = Math.Max(1, m_ScrollStep);
				bar.Value = Math.Min(vertical ? m_ArrayY : m_ArrayX, lines - pageLines);
			}
			bar.Visible = visible;
			(vertical ? (ScrollBar)m_HScrollBar : m_VScrollBar).Visible = false;
			Invalidate(rect.IsEmpty ? ClientRectangle : rect);
		}
		/// <summary>
		/// 배경을 지움
		/// </summary>
		/// <param name="g">graphics (null 이면 컨트롤)</param>
		/// <param name="rect">지울 영역 (비어 있으면 전체)</param>
		private void ClearBackground(Graphics g, Rectangle rect)
		{
			Graphics uG = g == null ? CreateGraphics() : g;
			using (SolidBrush brush = new SolidBrush(BackColor))
			{
				uG.FillRectangle(brush, rect.IsEmpty ? ClientRectangle : rect);
			}
			if (g == null)
			{
				uG.Dispose();
			}
		}
		/// <summary>
		/// 화면의 Thumbnail 을 다시 그림 (g 가 null 이면 즉시 다시 그리기 요청)
		/// </summary>
		/// <param name="g">graphics</param>
		private void RedrawThumbnail(Graphics g)
		{
			if (g == null)
			{
				Invalidate();
				Update();
				return;
			}
			if (m_PictureBox == null || m_ImageLink == null)
			{
				return;
			}
			DrawThumbnail(g);
		}
		/// <summary>
		/// 한 이미지의 Thumb 을 다시 그리고 이벤트를 발생시킴
		/// </summary>
		/// <param name="imageNum">이미지 번호</param>
		/// <param name="select">선택(SelectFile) 또는 마우스 이동(MouseMoveOnThumbnail)</param>
		/// <returns>표시된 이미지인지 여부</returns>
		private bool RefreshThumbnail(int imageNum, bool select)
		{
			if (m_ImageLink == null || m_PictureBox == null || imageNum < 0 || imageNum >= m_TotalImages || m_ImageLink[imageNum].Picture == null)
			{
				return false;
			}
			Rectangle rect = GetRefreshTumbnailRect(imageNum);
			Invalidate(rect);
			ThumbnailEventArgs e = new ThumbnailEventArgs(m_ImageLink[imageNum].DirectoryName, m_ImageLink[imageNum].FileName, imageNum + 1, m_TotalImages, rect);
			if (select)
			{
				m_File = Path.Combine(m_ImageLink[imageNum].DirectoryName, m_ImageLink[imageNum].FileName);
				OnSelectFile(e);
			}
			else
			{
				OnMouseMoveOnThumbnail(e);
			}
			return true;
		}
		/// <summary>
		/// Thumb 의 셀 영역
		/// </summary>
		private Rectangle GetBoxRect(int index)
		{
			return new Rectangle(m_PictureBox[index].Left, m_PictureBox[index].Top,
				m_PictureBox[index].Width - m_PictureBox[index].Left, m_PictureBox[index].Height - m_PictureBox[index].Top);
		}
		/// <summary>
		/// Thumb 의 테두리를 그림 (선택되면 반대 모양)
		/// </summary>
		private void DrawFrame(Graphics g, int itemX, int itemY)
		{
			int num = GetIndexNum(itemX, itemY);
			ThumbnailAppearance appearance = m_Appearance;
			if (num < m_TotalImages && IsSelectImage(num))
			{
				appearance = appearance == ThumbnailAppearance.Raised ? ThumbnailAppearance.Lowered : ThumbnailAppearance.Raised;
			}
			CreateFrame(g, GetBoxRect(GetBoxIndex(itemX, itemY)), appearance, m_BorderVisible);
		}
		/// <summary>
		/// 테두리를 그림 (평면, 들어감, 튀어나옴, 테두리선)
		/// </summary>
		private void CreateFrame(Graphics g, Rectangle rect, ThumbnailAppearance appearance, bool borderVisible)
		{
			if (m_3dButtons && appearance == ThumbnailAppearance.Lowered)
			{
				ControlPaint.DrawBorder3D(g, rect, Border3DStyle.Sunken);
			}
			if (m_3dButtons && appearance == ThumbnailAppearance.Raised)
			{
				ControlPaint.DrawBorder3D(g, rect, Border3DStyle.Raised);
			}
			if (borderVisible)
			{
				using (Pen pen = new Pen(m_BorderColor))
				{
					g.DrawRectangle(pen, rect.X, rect.Y, rect.Width - 1, rect.Height - 1);
				}
			}
		}
		/// <summary>
		/// Thumb 의 배경, 이미지, 텍스트를 그림 (이미지가 없으면 로딩)
		/// </summary>
		/// <returns>그리기 성공 여부</returns>
		private bool DrawImage(Graphics g, int itemX, int itemY)
		{
			int num = GetIndexNum(itemX, itemY);
			if (m_ImageLink == null || num >= m_TotalImages)
			{
				return false;
			}
			int total = m_TotalImages;
			if (m_ImageLink[num].Picture == null && !LoadAImage(num))
			{
				// 항목이 실제로 제거된 경우에만 다시 그림
				if (m_TotalImages != total)
				{
					Invalidate();
				}
				return false;
			}
			int index = GetBoxIndex(itemX, itemY);
			Rectangle rect = GetBoxRect(index);
			bool selected = m_ImageLink[num].IsChecked;
			if (m_Style == ThumbnailStyle.Custom)
			{
				CreateButton(g, rect, selected, m_3dButtons);
			}
			else
			{
				Color color = m_Style == ThumbnailStyle.Film ? Color.FromArgb(48, 48, 48) : (m_3dButtons ? SystemColors.Control : BackColor);
				CreateFrame(g, selected ? SystemColors.Highlight : color, rect, m_Appearance, false);
			}
			if (m_Style == ThumbnailStyle.Film)
			{
				// 필름 구멍
				for (int x = rect.Left + 3; x + 4 < rect.Right; x += 8)
				{
					g.FillRectangle(Brushes.White, x, rect.Top + 2, 4, Math.Max(1, m_RowMargin - 4));
					g.FillRectangle(Brushes.White, x, rect.Bottom - m_RowMargin + 2, 4, Math.Max(1, m_RowMargin - 4));
				}
			}
			bool result = DrawItemImage(g, itemX, itemY);
			if (m_ShowText)
			{
				Rectangle textRect = GetImageBorder(index);
				if (!(selected ? m_SelectTextTransparent : m_TextTransparent))
				{
					using (SolidBrush brush = new SolidBrush(selected ? m_SelectTextBackColor : m_TextBackColor))
					{
						g.FillRectangle(brush, textRect);
					}
				}
				TextRenderer.DrawText(g, m_ImageLink[num].FileName, Font, textRect, selected ? m_SelectTextColor : m_TextColor,
					TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis | TextFormatFlags.SingleLine);
			}
			OnShowThumbnailImage(new ThumbnailEventArgs(m_ImageLink[num].DirectoryName, m_ImageLink[num].FileName, num + 1, m_TotalImages, rect));
			return result;
		}
		/// <summary>
		/// Thumb 의 이미지 영역 가운데에 이미지를 그림 (크면 축소)
		/// </summary>
		/// <returns>그리기 성공 여부</returns>
		private bool DrawPicture(Graphics g, Image image, bool isChecked, int itemX, int itemY)
		{
			Rectangle area = GetItemWithRect(GetBoxIndex(itemX, itemY));
			if (area.Width < 1 || area.Height < 1)
			{
				return false;
			}
			float scale = Math.Min(1f, Math.Min((float)area.Width / image.Width, (float)area.Height / image.Height));
			int width = Math.Max(1, (int)(image.Width * scale));
			int height = Math.Max(1, (int)(image.Height * scale));
			Rectangle rect = new Rectangle(area.Left + (area.Width - width) / 2, area.Top + (area.Height - height) / 2, width, height);
			g.DrawImage(image, rect);
			if (isChecked)
			{
				using (Pen pen = new Pen(SystemColors.HighlightText))
				{
					g.DrawRectangle(pen, rect.X - 1, rect.Y - 1, rect.Width + 1, rect.Height + 1);
				}
			}
			return true;
		}
		#endregion Paint
		#region Load
		/// <summary>
		/// 이미지 항목 버퍼 준비 (ClearOnLoad 가 아니면 기존 항목 뒤에 추가)
		/// </summary>
		private void AllocItemMemory()
		{
			if (m_ImageLink == null)
			{
				m_ImageLink = new ThumbnailItem[0];
				m_TotalImages = 0;
			}
		}
		/// <summary>
		/// 이미지 항목 버퍼를 항목 수에 맞춤
		/// </summary>
		private void UnAllocItemMemory()
		{
			if (m_ImageLink != null && m_ImageLink.Length != m_TotalImages)
			{
				Array.Resize(ref m_ImageLink, m_TotalImages);
			}
		}
		/// <summary>
		/// 폴더에서 패턴에 맞는 이미지 파일을 항목으로 추가 (Multi 모드에서는 페이지마다)
		/// </summary>
		/// <param name="directory">폴더</param>
		/// <param name="pattern">파일 패턴 (*.BMP 등, 대소문자 구분 없음)</param>
		/// <param name="extension">확장자</param>
		private void GetImagePerPage(string directory, string pattern, string extension)
		{
			string[] files;
			try
			{
				files = Directory.GetFiles(directory);
			}
			catch
			{
				return;
			}
			Array.Sort(files, StringComparer.OrdinalIgnoreCase);
			Regex match = new Regex("^" + Regex.Escape(pattern).Replace(@"\*", ".*").Replace(@"\?", ".") + "$", RegexOptions.IgnoreCase);
			bool multi = m_LoadMode == ThumbnailLoadMode.LoadMulti || m_LoadMode == ThumbnailLoadMode.LoadMultiDisplay;
			foreach (string file in files)
			{
				if (m_Cancel)
				{
					return;
				}
				string name = Path.GetFileName(file);
				if (!match.IsMatch(name) || !isImageFile(name))
				{
					continue;
				}
				FileInfo fi = new FileInfo(file);
				DateTime date = m_Date == ThumbnailSortDate.CreationTime ? fi.CreationTime : (m_Date == ThumbnailSortDate.LastAccessTime ? fi.LastAccessTime : fi.LastWriteTime);
				int pages = multi ? m_ikFile.GetPageCount(file) : 1;
				for (int page = 0; page < pages; page++)
				{
					if (m_TotalImages == m_ImageLink.Length)
					{
						Array.Resize(ref m_ImageLink, Math.Max(16, m_TotalImages * 2));
					}
					m_ImageLink[m_TotalImages].Picture = null;
					m_ImageLink[m_TotalImages].DirectoryName = directory;
					m_ImageLink[m_TotalImages].FileName = name;
					m_ImageLink[m_TotalImages].Caption = date.ToString(LicenseStrings.ReadSegmentAt420());
					m_ImageLink[m_TotalImages].Index = page;
					m_ImageLink[m_TotalImages].IsChecked = false;
					m_TotalImages++;
				}
			}
		}
		/// <summary>
		/// 한 항목의 썸네일 이미지(ImageSize)를 로딩 (실패하면 항목 제거)
		/// </summary>
		/// <param name="index">이미지 번호</param>
		/// <returns>로딩 성공 여부</returns>
		private bool LoadAImage(int index)
		{
			if (m_Cancel)
			{
				return false;
			}
			ThumbnailLoadEventArgs e = new ThumbnailLoadEventArgs(m_ImageLink[index].DirectoryName, m_ImageLink[index].FileName, index + 1, m_TotalImages);
			OnStartLoadFile(e);
			Image image = m_Cancel ? null : m_ikFile.Open(Path.Combine(m_ImageLink[index].DirectoryName, m_ImageLink[index].FileName), m_ImageLink[index].Index);
			if (image == null)
			{
				RemoveImageLinkItem(index);
				OnEndLoadFile(e);
				return false;
			}
			int width, height;
			GetThumbImageSize(image.Width, image.Height, out width, out height);
			Bitmap picture = new Bitmap(Math.Max(1, width), Math.Max(1, height));
			using (Graphics g = Graphics.FromImage(picture))
			{
				g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
				g.DrawImage(image, 0, 0, picture.Width, picture.Height);
			}
			image.Dispose();
			m_ImageLink[index].Picture = picture;
			OnEndLoadFile(e);
			return true;
		}
		#endregion Load
	}
}
