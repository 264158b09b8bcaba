using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Imaging;
using System.Drawing.Text;
using System.Runtime.InteropServices;
using System.IO;
using System.Text;
using System.Collections;
using System.Windows.Forms;
using Gartavan.ImageKit.Licensing;
namespace Gartavan.ImageKit.Win
{
	/// <summary>
	/// 썸네일 표시 컨트롤입니다
	/// </summary>
	[ToolboxBitmap(typeof(Gartavan.ImageKit.Win.Thumbnail), "Thumbnail.bmp")]
	[LicenseProvider(typeof(RegistryLicenseProvider)), Guid("063BD030-3F05-4486-B9E1-B336CF85960C")]
	public partial class Thumbnail : System.Windows.Forms.Control
	{
		/// <summary>
		/// 테두리 두께 (member variable)
		/// </summary>
		private const int FIXED_BORDER = 2;
		/// <summary>
		/// 그림 간격 (member variable)
		/// </summary>
		private const int FIXED_MARGIN = 2;
		/// <summary>
		/// 셀 간격 (member variable)
		/// </summary>
		private const int FIXED_SPACING = 5;
		/// <summary>
		/// 버튼 3D (member variable)
		/// </summary>
		private const int FIXED_3D = 5;
		/// <summary>
		/// 디폴트 이미지 크기 (member property)
		/// </summary>
		private const int DEFALUT_IMAGE_SIZE = 96;
		/// <summary>
		/// 버전 정보 (member variable)
		/// </summary>
		private const string FIXED_VERSION = "IKD100THUMBNAIL";
		/// <summary>
		/// 버전 정보 숫자 갯수 (member variable)
		/// </summary>
		private const int FIXED_VERSION_LENGTH = 14;
		/// <summary>
		/// 디폴트 파일확장자 (member property)
		/// </summary>
		private const string DEFALUT_FILE_EXTENSION = "BMP;JPG;TIF;PNG;WMF;EMF;GIF";
		/// <summary>
		/// 디폴트 스크롤 단위 (member property)
		/// </summary>
		private const int DEFALUT_SCROLL_STEP = 120;
        #region Member Variables
        /// <summary>
		/// 테두리 유형 (member variable)
		/// </summary>
		private ThumbnailAppearance m_Appearance;
		/// <summary>
		/// 테두리 표시 여부 (member variable)
		/// </summary>
		private bool m_BorderVisible;
		/// <summary>
		/// 테두리 색상 (member variable)
		/// </summary>
		private System.Drawing.Color m_BorderColor;
		/// <summary>
		/// 셀 간격 (member variable)
		/// </summary>
		private int m_ColumnSpacing;
		/// <summary>
		/// 이미지 주위 여백 (member variable)
		/// </summary>
		private int m_RowSpacing;
		/// <summary>
		/// 그림 가로 여백 (member variable)
		/// </summary>
		private int m_ColumnMargin;
		/// <summary>
		/// 그림 세로 여백 (member variable)
		/// </summary>
		private int m_RowMargin;
		/// <summary>
		/// 스크롤 0 화살표 (상, 좌) (member variable)
		/// </summary>
		private Color m_ArrowColorUp;
		/// <summary>
		/// 스크롤 1 화살표 (하, 우) (member variable)
		/// </summary>
		private Color m_ArrowColorDown;
		/// <summary>
		/// 3D 버턴 표시 (member variable)
		/// </summary>
		private bool m_3dButtons;
		/// <summary>
		/// 썸네일 형태 (member variyble)
		/// </summary>
		private ThumbnailStyle m_Style;
		/// <summary>
		/// 그림 배열(가로) (member variable)
		/// </summary>
		private int m_XSize;
		/// <summary>
		/// 그림 배열(세로) (member variable)
		/// </summary>
		private int m_YSize;
		/// <summary>
		/// 파일경로 (member variable)
		/// </summary>
		private string m_FilePath;
		/// <summary>
		/// 파일 확장자 (member variable)
		/// </summary>
		private string m_FileExtension;
		/// <summary>
		/// 스크롤 단계 (member variable)
		/// </summary>
		private int m_ScrollStep;
		/// <summary>
		/// 스크롤바 표시 여부 (member variable)
		/// </summary>
		private bool m_Scrollbar;
		/// <summary>
		/// 스크롤바 방향 (member variable)
		/// </summary>
		private ThumbnailScrollDirection m_ScrollDirection;
		/// <summary>
		/// 현재 표시중인 이미지의 파일명 (member variable)
		/// </summary>
		private string m_File;
		/// <summary>
		/// 썸네일 정보 파일 경로 (member variable)
		/// </summary>
		private string m_ThumbnailFile;
		/// <summary>
		/// 정렬 방식 (member variable)
		/// </summary>
		private ThumbnailSort m_Sort;
		/// <summary>
		/// 정렬시 사용되는 일자 (member variable)
		/// </summary>
		private ThumbnailSortDate m_Date;
		/// <summary>
		/// 정렬 순서 (member variable)
		/// </summary>
		private System.Windows.Forms.SortOrder m_SortOrder;
		/// <summary>
		/// 텍스트 표시 여부 (member variable)
		/// </summary>
		private bool m_ShowText;
		/// <summary>
		/// 이미지 표시 크기 (member variable)
		/// </summary>
		private int m_ImageSize;
		/// <summary>
		/// 화살표키 선택 허용 (member variable)
		/// </summary>
		private bool m_EnableArrowKeys;
		/// <summary>
		/// 이동 허용 (member variable)
		/// </summary>
		private bool m_AllowDrag;
		/// <summary>
		/// 마우스 휠 허용 (member variable)
		/// </summary>
		private bool m_EnableMouseWheel;
		/// <summary>
		/// 다운 화면 이미지 (member variable)
		/// </summary>
		private System.Drawing.Image m_PictureDn;
		/// <summary>
		/// 업 화면 이미지 (member variable)
		/// </summary>
		private System.Drawing.Image m_PictureUp;
		/// <summary>
		/// 로드 방식 (member variable)
		/// </summary>
		private ThumbnailLoadMode m_LoadMode;
		/// <summary>
		/// 배열 시작 이미지 번호 (member variable)
		/// </summary>
		private int m_ArrayStart;
		/// <summary>
		/// 로딩시 기존 썸네일 해제 여부 (member variable)
		/// </summary>
		private bool m_ClearOnLoad;
		/// <summary>
		/// 이상 (member variable)
		/// </summary>
		private Error m_Error;
		/// <summary>
		/// 멀티 이미지 선택 허용
		/// </summary>
		private bool m_EnableSelect;
		/// <summary>
		/// 마우스 이동에 따른 선택 허용 (member variable)
		/// </summary>
		private bool m_EnableSelectMouse;
		/// <summary>
		/// 텍스트의 색상
		/// </summary>
		private System.Drawing.Color m_TextColor;
		/// <summary>
		/// 텍스트 배경의 색상
		/// </summary>
		private System.Drawing.Color m_TextBackColor;
		/// <summary>
		/// 텍스트 배경 투명 여부
		/// </summary>
		private bool m_TextTransparent;
		/// <summary>
		/// 선택된 텍스트의 색상
		/// </summary>
		private System.Drawing.Color m_SelectTextColor;
		/// <summary>
		/// 선택된 텍스트 배경의 색상
		/// </summary>
		private System.Drawing.Color m_SelectTextBackColor;
		/// <summary>
		/// 선택된 텍스트 배경 투명 여부
		/// </summary>
		private bool m_SelectTextTransparent;
		/// <summary>
		/// 파일 확장자 목록
		/// </summary>
		private string[] m_ExtensionList;
		/// <summary>
		/// 박스의 크기 X
		/// </summary>
		private int m_ImageBoxWidth;
		/// <summary>
		/// 박스의 크기 Y
		/// </summary>
		private int m_ImageBoxHeight;
		/// <summary>
		/// 직전 박스의 크기 X
		/// </summary>
		private int m_XOldSize;
		/// <summary>
		/// 직전 박스의 크기 Y
		/// </summary>
		private int m_YOldSize;
		/// <summary>
		/// 위치 정보
		/// </summary>
		private int m_Position;
		/// <summary>
		/// 가로 스크롤 위치
		/// </summary>
		private int m_ArrayX;
		/// <summary>
		/// 세로 스크롤 위치
		/// </summary>
		private int m_ArrayY;
		/// <summary>
		/// 전체 배열 가로 크기
		/// </summary>
		private int m_ArrayWidth;
		/// <summary>
		/// 전체 배열 세로 크기
		/// </summary>
		private int m_ArrayHeight;
		/// <summary>
		/// 화면상의 Thumb 배열
		/// </summary>
		private ThumbnailLayout[] m_PictureBox;
		/// <summary>
		/// 로딩된 이미지 배열
		/// </summary>
		private ThumbnailItem[] m_ImageLink;
		/// <summary>
		/// 표시한 파일의 갯수
		/// </summary>
		private int m_TotalImages;
		/// <summary>
		/// 터미네이트 신청
		/// </summary>
		private bool m_Cancel;
		/// <summary>
		/// 그리기 중 플래그
		/// </summary>
		private bool m_onDraw;
		/// <summary>
		/// 스크롤바 활성화 플래그
		/// </summary>
		private bool m_needRaiseScrollBar;
		/// <summary>
		/// 화살표 키의 Shift 상태
		/// </summary>
		private bool m_bShiftState;
		/// <summary>
		/// 화살표 키의 Control 상태
		/// </summary>
		private bool m_bControlState;
		/// <summary>
		/// 직전 Select Image 번호
		/// </summary>
		private int m_PreImageNum;
		/// <summary>
		/// 직전 Move To Select Image 번호
		/// </summary>
		private int m_PreMoveToImageNum;
		/// <summary>
		/// 버튼 및 3D 표현 여부 외 크기 변경 플래그
		/// </summary>
		private bool m_onResize;
		/// <summary>
		/// 현재 활성 이미지 번호
		/// </summary>
		private int m_ActiveImageNum;
		/// <summary>
		/// 배열 이미지 번호에 대한 파일명
		/// </summary>
		private string m_ArrayFileName;
		/// <summary>
		/// 배열 이미지 번호에 대한 파일위치
		/// </summary>
		private string m_ArrayDirectory;
		/// <summary>
		/// 배열 이미지 번호에 대한 페이지
		/// </summary>
		private int m_FilePage;
		/// <summary>
		/// 처리중 플래그
		/// </summary>
		private bool m_onLoad;
		/// <summary>
		/// 누적된 마우스 휠 값
		/// </summary>
		private int m_WheelDelta;
		/// <summary>
		/// 한 번의 스크롤에 필요한 마우스 휠 값
		/// </summary>
		private int m_WheelStep;
		/// <summary>
		/// 검색된 이미지 개수
		/// </summary>
		private int m_ImageCount;
		/// <summary>
		/// 수직 스크롤바
		/// </summary>
		private System.Windows.Forms.VScrollBar m_VScrollBar;
		/// <summary>
		/// 수평 스크롤바
		/// </summary>
		private System.Windows.Forms.HScrollBar m_HScrollBar;
		/// <summary>
		/// 클릭 시작 이미지 번호
		/// </summary>
		private int m_StartNumOnClicked;
		/// <summary>
		/// 클릭 종료 이미지 번호
		/// </summary>
		private int m_EndNumOnClicked;
		/// <summary>
		/// 마우스 아래의 이미지 번호
		/// </summary>
		private int m_MouseImageNum;
		/// <summary>
		/// 직전 마우스 아래의 이미지 번호
		/// </summary>
		private int m_PreMouseImageNum;
		/// <summary>
		/// 화살표 키의 Key 상태
		/// </summary>
		private System.Windows.Forms.Keys m_KeyState;
		/// <summary>
		/// 마우스 버턴 상태
		/// </summary>
		private System.Windows.Forms.MouseButtons m_Buttons;
		/// <summary>
		/// 드래그-앤-드롭 에서 결과 변수
		/// </summary>
		private IntPtr m_DragResult;
		/// <summary>
		/// 드래그를 위해 AllowDrop 을 켰는지 여부
		/// </summary>
		private bool m_DropEnable;
		/// <summary>
		/// 드래그-드롭 취소 여부
		/// </summary>
		private bool m_DragDrop;
		/// <summary>
		/// IkFile 컴포넌트
		/// </summary>
		private IkFile m_ikFile;

		/// <summary>
		/// 라이센스
		/// </summary>
		private System.ComponentModel.License license = null;
		/// <summary>
		/// 라이센스 문자열
		/// </summary>
		private string m_LicenseKey;
		/// <summary>
		/// 필수 디자이너 변수
		/// </summary>
		private System.ComponentModel.Container components;
		#endregion Member Variables
		#region EventHandlers
		/// <summary>
		/// Thumbnail 에 이미지가 로드되었을 때 발생하는 이벤트 함수
		/// </summary>
		/// <param name="sender">원시 개체</param>
		/// <param name="e">파일의 이름, 경로, ImageNumber, 검색 개수</param>
		[Category("ImageKit")]
		public event ThumbnailEventHandler ShowThumbnailImage;
		/// <summary>
		/// Thumbnail 에 이미지가 로드되었을 때 발생하는 이벤트 함수
		/// </summary>
		/// <param name="e">파일의 이름, 경로, ImageNumber, 검색 개수</param>
		protected virtual void OnShowThumbnailImage(ThumbnailEventArgs e)
		{
			if (ShowThumbnailImage != null)
			{
				ShowThumbnailImage(this, e);
			}
		}
		/// <summary>
		/// SelectFile 이벤트 함수
		/// </summary>
		/// <param name="sender">원시 개체</param>
		/// <param name="e">선택된 파일의 이름, 경로, ImageNumber, 검색 개수</param>
		[Category("ImageKit")]
		public event ThumbnailEventHandler SelectFile;

		/// <summary>
		/// SelectFile 이벤트 함수
		/// </summary>
		/// <param name="e">선택된 파일의 이름, 경로, ImageNumber, 검색 개수</param>
		protected virtual void OnSelectFile(ThumbnailEventArgs e)
		{
			if (SelectFile != null)
			{
				SelectFile(this, e);
			}
		}
		/// <summary>
		/// 마우스 이동 이벤트 함수
		/// </summary>
		/// <param name="sender">원시 개체</param>
		/// <param name="e">선택된 파일의 이름, 경로, ImageNumber, 검색 개수</param>
		[Category("ImageKit")]
		public event ThumbnailEventHandler MouseMoveOnThumbnail;

		/// <summary>
		/// 마우스 이동 이벤트 함수
		/// </summary>
		/// <param name="e">파일 이름, 경로, ImageNumber, 검색 개수</param>
		protected virtual void OnMouseMoveOnThumbnail(ThumbnailEventArgs e)
		{
			if (MouseMoveOnThumbnail != null)
			{
				MouseMoveOnThumbnail(this, e);
			}
		}
		/// <summary>
		/// 로드 시작시의 이벤트 함수
		/// </summary>
		/// <param name="sender">원시 개체</param>
		/// <param name="e">현재 로드되는 파일의 이름, 경로, ImageNumber, 검색 개수</param>
		[Category("ImageKit")]
		public event ThumbnailLoadEventHandler StartLoadFile;

		/// <summary>
		/// 로드 시작시의 이벤트 함수
		/// </summary>
		/// <param name="e">현재 로드되는 파일의 이름, 경로, ImageNumber, 검색 개수</param>
		protected virtual void OnStartLoadFile(ThumbnailLoadEventArgs e)
		{
			if (StartLoadFile != null)
			{
				StartLoadFile(this, e);
			}
		}
		/// <summary>
		/// 로드 종료시의 이벤트 함수
		/// </summary>
		/// <param name="sender">원시 개체</param>
		/// <param name="e">현재 로드된 파일의 이름, 경로, ImageNumber, 검색 개수</param>
		[Category("ImageKit")]
		public event ThumbnailLoadEventHandler EndLoadFile;

		/// <summary>
		/// 로드 종료시의 이벤트 함수
		/// </summary>
		/// <param name="e">현재 로드된 파일의 이름, 경로, ImageNumber, 검색 개수</param>
		protected virtual void OnEndLoadFile(ThumbnailLoadEventArgs e)
		{
			if (EndLoadFile != null)
			{
				EndLoadFile(this, e);
			}
		}
		#endregion EventHandlers
		#region Initialize
		/// <summary>
		/// 생성자
		/// </summary>
		public Thumbnail()
		{
			// 필수적인 디자이너 호출
			InitializeComponent();

			// license
			license = LicenseManager.Validate(typeof(Thumbnail), this);

			BackColor = System.Drawing.Color.White;
			// 컨트롤 변수 초기화
			m_Appearance = ThumbnailAppearance.Lowered;
			m_BorderVisible = false;
			m_BorderColor = System.Drawing.Color.Black;
			m_XSize = FIXED_BORDER;
			m_YSize = FIXED_BORDER;
			m_ColumnSpacing = FIXED_SPACING;
			m_RowSpacing = FIXED_SPACING;
			m_ShowText = false;
			m_ArrowColorUp = System.Drawing.Color.Gainsboro;
			m_ArrowColorDown = System.Drawing.Color.Gray;
			m_ImageBoxWidth = 0;
			m_ImageBoxHeight = 0;
			m_XOldSize = 0;
			m_YOldSize = 0;
			m_PictureBox = null;
			m_ImageLink = null;
			m_TotalImages = 0;
			m_TextColor = System.Drawing.Color.Black;
			m_TextBackColor = System.Drawing.Color.White;
			m_TextTransparent = true;
			m_SelectTextColor = System.Drawing.Color.Black;
			m_SelectTextBackColor = System.Drawing.Color.White;
			m_SelectTextTransparent = true;
			m_ClearOnLoad = true;
			m_AllowDrag = false;
			m_File = "";
			m_Scrollbar = true;
			m_ScrollDirection = ThumbnailScrollDirection.Vertical;
			m_ArrayStart = 0;
			m_LoadMode = ThumbnailLoadMode.LoadFileDisplay;
			m_Cancel = false;
			m_Style = ThumbnailStyle.Button;
			m_SortOrder = System.Windows.Forms.SortOrder.None;
			m_Sort = ThumbnailSort.None;
			m_Date = ThumbnailSortDate.LastWriteTime;
			m_ScrollStep = 1;
			m_FileExtension = LicenseStrings.ReadSegmentAt366();
			m_FilePath = "";
			m_ArrayX = 0;
			m_ArrayY = 0;
			m_ArrayWidth = 0;
			m_ArrayHeight = 0;
			m_onDraw = false;
			m_needRaiseScrollBar = false;
			m_Error = Error.OK;
			m_EnableSelectMouse = false;
			m_EnableSelect = false;
			m_bShiftState = false;
			m_bControlState = false;
			m_PreImageNum = -1;
			m_PreMoveToImageNum = -1;
			m_3dButtons = true;
			m_onResize = false;
			m_ActiveImageNum = 0;
			m_EnableArrowKeys = false;
			m_ArrayFileName = "";
			m_ArrayDirectory = "";
			m_FilePage = 0;
			m_onLoad = false;
			m_WheelDelta = 0;
			m_EnableMouseWheel = false;
			if (SystemInformation.MouseWheelScrollLines != 0)
			{
				m_WheelStep = DEFALUT_SCROLL_STEP;
			}
			else
			{
				m_WheelStep = 0;
			}
			m_PictureUp = null;
			m_PictureDn = null;
			m_ImageSize = DEFALUT_IMAGE_SIZE;
			m_ThumbnailFile = "";
			m_ExtensionList = null;

			SetStyle(ControlStyles.ResizeRedraw, true);
			SetStyle(ControlStyles.Selectable, true);
			SetStyle(ControlStyles.SupportsTransparentBackColor, true);
			SetStyle(ControlStyles.StandardClick, true);
			SetStyle(ControlStyles.StandardDoubleClick, true);
			SetStyle(ControlStyles.UserPaint, true);
			SetStyle(ControlStyles.AllPaintingInWmPaint, true);
			SetStyle(ControlStyles.DoubleBuffer, true);
			SetStyle(ControlStyles.ContainerControl, true);

			// 스크롤바 생성
			m_VScrollBar = new VScrollBar();
			m_HScrollBar = new HScrollBar();
			this.Controls.Add(m_VScrollBar);
			this.Controls.Add(m_HScrollBar);
			m_VScrollBar.Dock = System.Windows.Forms.DockStyle.Right;
			m_HScrollBar.Dock = System.Windows.Forms.DockStyle.Bottom;
			m_VScrollBar.Scroll += new ScrollEventHandler(OnVScroll);
			m_HScrollBar.Scroll += new ScrollEventHandler(OnHScroll);
			m_VScrollBar.Hide();
			m_HScrollBar.Hide();

			// IkFile 파라미터
			m_KeyState = System.Windows.Forms.Keys.None;
			m_Buttons = System.Windows.Forms.MouseButtons.None;
			m_DragResult = IntPtr.Zero;
			m_DropEnable = false;
			m_ikFile = new IkFile();
			m_ikFile.CurrentPath = "";
			m_ikFile.VectorWidth = 800;
			m_ikFile.VectorHeight = 600;
			m_ikFile.BackgroundPaint = true;
			m_ikFile.DXFBlack = true;
		}

		public override void Refresh()
		{
			m_Error = Error.OK;
			base.Refresh();
		}
		/// <summary>
		/// 사용된 모든 자원을 정리합니다.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if ( disposing )
			{
				if( components != null )
					components.Dispose();
				if (license != null)
				{
					license.Dispose();
					license = null;
				}
				Destroy();
			}
			base.Dispose( disposing );
		}
		/// <summary>
		/// 자원 해제
		/// </summary>
		private void Destroy()
		{
			if (m_PictureUp != null)
			{
				m_PictureUp.Dispose();
				m_PictureUp = null;
			}
			if (m_PictureDn != null)
			{
				m_PictureDn.Dispose();
				m_PictureDn = null;
			}
			// Thumb 배열 해제
			DestroyItems();
			// 이미지 배열 해제
			ReleaseImages();

			if (m_VScrollBar != null)
			{
				m_VScrollBar.Dispose();
				m_VScrollBar = null;
			}
			if (m_HScrollBar != null)
			{
				m_HScrollBar.Dispose();
				m_HScrollBar = null;
			}
		}
		#endregion Initialize
		#region Overrides
		/// <summary>
		/// 마우스 버튼 다운 시 이미지 선택 및 드래그 시작
		/// </summary>
		protected override void OnMouseDown(MouseEventArgs e)
		{
			m_Buttons = e.Button;
			if (!DesignMode && e.Button == MouseButtons.Left)
			{
				Focus();
			}
			base.OnMouseDown(e);
			if (e.Button != MouseButtons.Left)
			{
				return;
			}
			if (m_LoadMode != ThumbnailLoadMode.LoadImageProperty && !m_onLoad)
			{
				SelectImageAt(System.Windows.Forms.Keys.None, e.X, e.Y, false);
			}
			if (m_AllowDrag && GetSelectCount() != 0)
			{
				m_DragResult = this.Handle;
				ArrayList files = new ArrayList();
				for (int i = m_TotalImages - 1; i >= 0; i--)
				{
					if (m_ImageLink[i].IsChecked)
					{
						files.Add(m_ImageLink[i].DirectoryName + Path.DirectorySeparatorChar + m_ImageLink[i].FileName);
					}
				}
				if (files.Count > 0)
				{
					if (!AllowDrop)
					{
						m_DropEnable = true;
						AllowDrop = true;
					}
					m_DragDrop = false;
					DataObject data = new DataObject();
					data.SetData(DataFormats.FileDrop, (string[])files.ToArray(typeof(string)));
					DoDragDrop(data, DragDropEffects.Copy | DragDropEffects.Move);
				}
			}
		}
		/// <summary>
		/// 마우스 이동 시 이미지 갱신
		/// </summary>
		protected override void OnMouseMove(MouseEventArgs e)
		{
			m_Buttons = e.Button;
			base.OnMouseMove(e);
			if (m_LoadMode == ThumbnailLoadMode.LoadImageProperty)
			{
				return;
			}
			m_MouseImageNum = GetImageNumAt(e.X, e.Y);
			if (m_MouseImageNum != m_PreMouseImageNum)
			{
				TrackMouseMove(e.X, e.Y);
				m_PreMouseImageNum = m_MouseImageNum;
			}
		}
		protected override void OnMouseUp(MouseEventArgs e)
		{
			m_DragResult = IntPtr.Zero;
			m_Buttons = e.Button;
			base.OnMouseUp(e);
		}
		/// <summary>
		/// 마우스 휠에 의한 스크롤
		/// </summary>
		protected override void OnMouseWheel(MouseEventArgs e)
		{
			base.OnMouseWheel(e);
			if (m_TotalImages < 1 || m_ImageLink == null || m_PictureBox == null)
			{
				return;
			}
			if (m_onLoad)
			{
				return;
			}
			if (!m_EnableMouseWheel)
			{
				return;
			}
			if (m_WheelStep == 0)
			{
				return;
			}
			m_WheelDelta += e.Delta;
			if (m_ScrollDirection == ThumbnailScrollDirection.Vertical)
			{
				while (m_WheelDelta >= m_WheelStep)
				{
					OnVScroll(System.Windows.Forms.ScrollEventType.SmallDecrement, 0);
					OnScrollBarValueChanged();
					m_WheelDelta -= m_WheelStep;
				}
				while (m_WheelDelta <= -m_WheelStep)
				{
					OnVScroll(System.Windows.Forms.ScrollEventType.SmallIncrement, 0);
					OnScrollBarValueChanged();
					m_WheelDelta += m_WheelStep;
				}
			}
			else
			{
				while (m_WheelDelta >= m_WheelStep)
				{
					OnHScroll(System.Windows.Forms.ScrollEventType.SmallDecrement, 0);
					OnScrollBarValueChanged();
					m_WheelDelta -= m_WheelStep;
				}
				while (m_WheelDelta <= -m_WheelStep)
				{
					OnHScroll(System.Windows.Forms.ScrollEventType.SmallIncrement, 0);
					OnScrollBarValueChanged();
					m_WheelDelta += m_WheelStep;
				}
			}
		}
		protected override void OnKeyDown(KeyEventArgs ke)
		{
			KeyControl(ke.Control, ke.Shift, ke.KeyCode);
			base.OnKeyDown(ke);
			if (m_LoadMode != ThumbnailLoadMode.LoadImageProperty && !m_onLoad && m_EnableArrowKeys)
			{
				SelectImageAt(ke.KeyCode, 0, 0, false);
			}
		}
		protected override void OnKeyUp(KeyEventArgs ke)
		{
			KeyControl(ke.Control, ke.Shift, ke.KeyCode);
			base.OnKeyUp(ke);
		}
		protected override void OnDragEnter(DragEventArgs e)
		{
			base.OnDragEnter(e);
			if (e.Data.GetDataPresent(DataFormats.FileDrop))
			{
				e.Effect = DragDropEffects.Copy | DragDropEffects.Move;
			}
		}
		protected override void OnQueryContinueDrag(QueryContinueDragEventArgs qcdevent)
		{
			base.OnQueryContinueDrag(qcdevent);
			if (qcdevent.Action == DragAction.Cancel)
			{
				m_DragResult = IntPtr.Zero;
				m_DragDrop = true;
				if (m_DropEnable)
				{
					m_DropEnable = false;
					AllowDrop = false;
				}
				return;
			}
			// 오른쪽 마우스 버튼이 눌리면 드래그 취소
			if ((qcdevent.KeyState & 2) == 2)
			{
				qcdevent.Action = DragAction.Cancel;
				m_DragDrop = true;
				m_DragResult = IntPtr.Zero;
				if (m_DropEnable)
				{
					m_DropEnable = false;
					AllowDrop = false;
				}
			}
		}
		protected override bool IsInputKey(System.Windows.Forms.Keys keyData)
		{
			System.Windows.Forms.Keys key = keyData & System.Windows.Forms.Keys.KeyCode;
			switch (key)
			{
				case System.Windows.Forms.Keys.Up:
				case System.Windows.Forms.Keys.Down:
				case System.Windows.Forms.Keys.Left:
				case System.Windows.Forms.Keys.Right:
					return true;
			}
			return base.IsInputKey(keyData);
		}
		#endregion Overrides
		#region Accessors
		/// <summary>
		/// 배경색상
		/// </summary>
		[DefaultValue(typeof(Color), "White")]
		public override System.Drawing.Color BackColor
		{
			get
			{
				return base.BackColor;
			}
			set
			{
				base.BackColor = value;
			}
		}
		/// <summary>
		/// 기본 크기
		/// </summary>
		protected override System.Drawing.Size DefaultSize
		{
			get
			{
				return new System.Drawing.Size(100, 100);
			}
		}
		/// <summary>
		/// 테두리 유형
		/// </summary>
		[Category("ImageKit"), DefaultValue(ThumbnailAppearance.Lowered)]
		public ThumbnailAppearance Appearance
		{
			get
			{
				return m_Appearance;
			}
			set
			{
				if (m_Appearance != value)
				{
					m_Appearance = value;
					Invalidate();
				}
			}
		}
		/// <summary>
		/// 테두리 표시 여부
		/// </summary>
		[Category("ImageKit"), DefaultValue(false)]
		public bool BorderVisible
		{
			get
			{
				return m_BorderVisible;
			}
			set
			{
				if (m_BorderVisible != value)
				{
					m_BorderVisible = value;
					Invalidate();
				}
			}
		}
		/// <summary>
		/// 테두리 색상
		/// </summary>
		[Category("ImageKit"), DefaultValue(typeof(System.Drawing.Color), "Black")]
		public System.Drawing.Color BorderColor
		{
			get
			{
				return m_BorderColor;
			}
			set
			{
				if (m_BorderColor == value)
				{
					return;
				}
				m_BorderColor = value;
				Invalidate();
			}
		}
		/// <summary>
		/// 버튼 화살표 색상1
		/// </summary>
		[Category("ImageKit"), DefaultValue(typeof(System.Drawing.Color), "Gainsboro")]
		public System.Drawing.Color ForeColorUp
		{
			get
			{
				return m_ArrowColorUp;
			}
			set
			{
				if (m_ArrowColorUp == value)
				{
					return;
				}
				m_ArrowColorUp = value;
				Invalidate();
			}
		}
		/// <summary>
		/// 버튼 화살표 색상2
		/// </summary>
		[Category("ImageKit"), DefaultValue(typeof(System.Drawing.Color), "Gray")]
		public System.Drawing.Color ForeColorDown
		{
			get
			{
				return m_ArrowColorDown;
			}
			set
			{
				if (m_ArrowColorDown == value)
				{
					return;
				}
				m_ArrowColorDown = value;
				Invalidate();
			}
		}
		/// <summary>
		/// 버튼 및 3D 표현
		/// </summary>
		[Category("ImageKit"), DefaultValue(true)]
		public bool Button3D
		{
			get
			{
				return m_3dButtons;
			}
			set
			{
				if (m_3dButtons == value)
				{
					return;
				}
				m_3dButtons = value;
				Invalidate();
			}
		}
		/// <summary>
		/// 버튼 형태
		/// </summary>
		[Category("ImageKit"), DefaultValue(ThumbnailStyle.Button)]
		public ThumbnailStyle Style
		{
			get
			{
				return m_Style;
			}
			set
			{
				if (m_Style == value)
				{
					return;
				}
				m_Style = value;
				Invalidate();
			}
		}
		/// <summary>
		/// Thumbnail 의 가로 배열 수
		/// </summary>
		[Category("ImageKit"), DefaultValue(FIXED_BORDER)]
		public int ColumnNumber
		{
			get
			{
				return m_XSize;
			}
			set
			{
				if (m_XSize == value)
				{
					return;
				}
				if (value <= 0)
				{
					return;
				}
				m_XSize = value;
				m_ArrayStart = 0;
				m_onResize = true;
				Invalidate();
			}
		}
		/// <summary>
		/// Thumbnail 의 세로 배열 수
		/// </summary>
		[Category("ImageKit"), DefaultValue(FIXED_BORDER)]
		public int RowNumber
		{
			get
			{
				return m_YSize;
			}
			set
			{
				if (m_YSize == value)
				{
					return;
				}
				if (value <= 0)
				{
					return;
				}
				m_YSize = value;
				m_ArrayStart = 0;
				m_onResize = true;
				Invalidate();
			}
		}
		/// <summary>
		/// 셀 간격
		/// </summary>
		[Category("ImageKit"), DefaultValue(FIXED_SPACING)]
		public int CellSpacing
		{
			get
			{
				return m_ColumnSpacing;
			}
			set
			{
				if (m_ColumnSpacing == value)
				{
					return;
				}
				if (value < 0)
				{
					return;
				}
				m_ColumnSpacing = value;
				Invalidate();
			}
		}
		/// <summary>
		/// 이미지 주위 여백
		/// </summary>
		[Category("ImageKit"), DefaultValue(FIXED_SPACING)]
		public int BorderWidth
		{
			get
			{
				return m_RowSpacing;
			}
			set
			{
				if (m_RowSpacing == value)
				{
					return;
				}
				if (value < 0)
				{
					return;
				}
				m_RowSpacing = value;
				Invalidate();
			}
		}
		/// <summary>
		/// 이미지 파일 경로
		/// </summary>
		[Category("ImageKit"), DefaultValue("")]
		public string FilePath
		{
			get
			{
				return m_FilePath;
			}
			set
			{
				if (m_FilePath == value)
				{
					return;
				}
				if (FileHelpers.EndsWithBackslash(value))
				{
					m_FilePath = value.Substring(0, value.Length - 1);
					return;
				}
				m_FilePath = value;
			}
		}
		/// <summary>
		/// 이미지 파일 확장자
		/// </summary>
		[Category("ImageKit"), DefaultValue(DEFALUT_FILE_EXTENSION)]
		public string FileExtension
		{
			get
			{
				return m_FileExtension;
			}
			set
			{
				if (m_FileExtension == value)
				{
					return;
				}
				m_FileExtension = value;
			}
		}
		/// <summary>
		/// 스크롤바 단계
		/// </summary>
		[Category("ImageKit"), DefaultValue(1)]
		public int ScrollStep
		{
			get
			{
				return m_ScrollStep;
			}
			set
			{
				if (m_ScrollStep == value)
				{
					return;
				}
				m_ScrollStep = value;
			}
		}
		/// <summary>
		/// Thumbnail 의 스크롤바 표시 여부
		/// </summary>
		[Category("ImageKit"), DefaultValue(true)]
		public bool ScrollBar
		{
			get
			{
				return m_Scrollbar;
			}
			set
			{
				if (m_Scrollbar == value)
				{
					return;
				}
				m_Scrollbar = value;
			}
		}
		/// <summary>
		/// Thumbnail 의 스크롤 방향
		/// </summary>
		[Category("ImageKit"), DefaultValue(ThumbnailScrollDirection.Vertical)]
		public ThumbnailScrollDirection ScrollDirection
		{
			get
			{
				return m_ScrollDirection;
			}
			set
			{
				if (m_ScrollDirection == value)
				{
					return;
				}
				m_ScrollDirection = value;
				if (this.Handle != IntPtr.Zero)
				{
					m_ArrayStart = 0;
					m_VScrollBar.Hide();
					m_HScrollBar.Hide();
					Display(true, new Rectangle());
				}
			}
		}
		/// <summary>
		/// Thumbnail 정보 파일 경로
		/// </summary>
		[Category("ImageKit"), DefaultValue("")]
		public string ThumbnailFile
		{
			get
			{
				return m_ThumbnailFile;
			}
			set
			{
				if (m_ThumbnailFile == value)
				{
					return;
				}
				m_ThumbnailFile = value;
			}
		}
		/// <summary>
		/// 정렬 방식
		/// </summary>
		[Category("ImageKit"), DefaultValue(ThumbnailSort.None)]
		public ThumbnailSort Sort
		{
			get
			{
				return m_Sort;
			}
			set
			{
				if (m_Sort == value)
				{
					return;
				}
				m_Sort = value;
			}
		}
		/// <summary>
		/// 정렬시 사용할 일자
		/// </summary>
		[Category("ImageKit"), DefaultValue(ThumbnailSortDate.LastWriteTime)]
		public ThumbnailSortDate SortDate
		{
			get
			{
				return m_Date;
			}
			set
			{
				if (m_Date == value)
				{
					return;
				}
				m_Date = value;
			}
		}

		/// <summary>
		/// 정렬 순서
		/// </summary>
		[Category("ImageKit"), DefaultValue(System.Windows.Forms.SortOrder.None)]
		public System.Windows.Forms.SortOrder SortOrder
		{
			get
			{
				return m_SortOrder;
			}
			set
			{
				if (m_SortOrder == value)
				{
					return;
				}
				m_SortOrder = value;
			}
		}
		/// <summary>
		/// 파일명 표시 여부
		/// </summary>
		[Category("ImageKit"), DefaultValue(false)]
		public bool ShowFileName
		{
			get
			{
				return m_ShowText;
			}
			set
			{
				if (m_ShowText == value)
				{
					return;
				}
				m_ShowText = value;
			}
		}
		/// <summary>
		/// 이미지의 크기
		/// </summary>
		[Category("ImageKit"), DefaultValue(DEFALUT_IMAGE_SIZE)]
		public int ImageSize
		{
			get
			{
				return m_ImageSize;
			}
			set
			{
				if (m_ImageSize == value)
				{
					return;
				}
				if (value < 0)
				{
					return;
				}
				m_ImageSize = value;
			}
		}
		/// <summary>
		/// 화살표키로 선택 여부
		/// </summary>
		[Category("ImageKit"), DefaultValue(false)]
		public bool EnableArrowKeys
		{
			get
			{
				return m_EnableArrowKeys;
			}
			set
			{
				if (m_EnableArrowKeys == value)
				{
					return;
				}
				m_EnableArrowKeys = value;
			}
		}
		/// <summary>
		/// 드래그 뒤 이동 허용
		/// </summary>
		[Category("ImageKit"), DefaultValue(false)]
		public bool AllowDrag
		{
			get
			{
				return m_AllowDrag;
			}
			set
			{
				if (m_AllowDrag == value)
				{
					return;
				}
				m_AllowDrag = value;
			}
		}
		/// <summary>
		/// 마우스 이동으로 선택 허용
		/// </summary>
		[Category("ImageKit"), DefaultValue(false)]
		public bool EnableMouseMoveButton
		{
			get
			{
				return m_EnableSelectMouse;
			}
			set
			{
				if (m_EnableSelectMouse == value)
				{
					return;
				}
				m_EnableSelectMouse = value;
			}
		}
		/// <summary>
		/// 마우스 휠로 스크롤 허용
		/// </summary>
		[Category("ImageKit"), DefaultValue(false)]
		public bool EnableMouseWheel
		{
			get
			{
				return m_EnableMouseWheel;
			}
			set
			{
				if (m_EnableMouseWheel == value)
				{
					return;
				}
				m_EnableMouseWheel = value;
			}
		}
		/// <summary>
		/// 여러개의 이미지를 선택하는 것을 허용할 것인지 여부
		/// </summary>
		[Category("ImageKit"), DefaultValue(false)]
		public bool EnableSelectMultiFiles
		{
			get
			{
				return m_EnableSelect;
			}
			set
			{
				if (m_EnableSelect == value)
				{
					return;
				}
				m_EnableSelect = value;
			}
		}
		/// <summary>
		/// Thumbnail 다운 버튼 이미지
		/// </summary>
		[Category("ImageKit"), DefaultValue((string)null)]
		public Image PictureDown
		{
			get
			{
				return m_PictureDn;
			}
			set
			{
				if (m_PictureDn != null)
				{
					m_PictureDn.Dispose();
				}
				m_PictureDn = value;
				this.Invalidate();
			}
		}
		/// <summary>
		/// Thumbnail 업 버튼 이미지
		/// </summary>
		[Category("ImageKit"), DefaultValue((string)null)]
		public Image PictureUp
		{
			get
			{
				return m_PictureUp;
			}
			set
			{
				if (m_PictureUp != null)
				{
					m_PictureUp.Dispose();
				}
				m_PictureUp = value;
				this.Invalidate();
			}
		}
		/// <summary>
		/// Thumbnail 의 로드 방식
		/// </summary>
		[Category("ImageKit"), DefaultValue(ThumbnailLoadMode.LoadFileDisplay)]
		public ThumbnailLoadMode LoadMode
		{
			get
			{
				return m_LoadMode;
			}
			set
			{
				if (m_LoadMode == value)
				{
					return;
				}
				m_LoadMode = value;
			}
		}
		/// <summary>
		/// Thumbnail 에 처음 나타날 이미지 번호
		/// </summary>
		[Category("ImageKit"), DefaultValue(0)]
		public int StartNumber
		{
			get
			{
				return m_ArrayStart;
			}
			set
			{
				if (m_ArrayStart == value || value < 0 || value >= m_TotalImages || m_TotalImages < 1)
				{
					return;
				}
				m_ArrayStart = value;
				if (this.Handle != IntPtr.Zero)
				{
					if (m_ScrollDirection == ThumbnailScrollDirection.Vertical)
					{
						m_ArrayY = m_ArrayStart / m_XSize;
						m_ArrayStart = m_ArrayY * m_XSize;
					}
					else
					{
						m_ArrayX = m_ArrayStart / m_YSize;
						m_ArrayStart = m_ArrayX * m_YSize;
					}
					m_onResize = false;
					if (m_ScrollDirection == ThumbnailScrollDirection.Vertical)
					{
						m_ArrayWidth = m_XSize;
						m_ArrayHeight = m_TotalImages / m_XSize;
						if (m_ArrayHeight * m_XSize != m_TotalImages)
						{
							m_ArrayHeight++;
						}
						if (m_ArrayY + m_YSize > m_ArrayHeight)
						{
							m_ArrayY = m_ArrayHeight - m_YSize;
							if (m_ArrayY < 0)
							{
								m_ArrayY = 0;
							}
							m_ArrayStart = m_ArrayY * m_XSize;
						}
					}
					else
					{
						m_ArrayHeight = m_YSize;
						m_ArrayWidth = m_TotalImages / m_YSize;
						if (m_ArrayWidth * m_YSize != m_TotalImages)
						{
							m_ArrayWidth++;
						}
						if (m_ArrayX + m_XSize > m_ArrayWidth)
						{
							m_ArrayX = m_ArrayWidth - m_XSize;
							if (m_ArrayX < 0)
							{
								m_ArrayX = 0;
							}
							m_ArrayStart = m_ArrayX * m_YSize;
						}
					}
					Invalidate();
				}
			}
		}
		/// <summary>
		/// 로딩시 화면을 지운 후 Thumbnail을 다시 로딩할 것인지 여부
		/// </summary>
		[Category("ImageKit"), DefaultValue(true)]
		public bool ClearOnLoad
		{
			get
			{
				return m_ClearOnLoad;
			}
			set
			{
				if (m_ClearOnLoad == value)
				{
					return;
				}
				m_ClearOnLoad = value;
			}
		}
		#region ReadOnly Accessors
		/// <summary>
		/// 현재 표시중인 이미지의 파일명
		/// </summary>
		[Browsable(false)]
		public string FileName
		{
			get
			{
				return m_File;
			}
		}
		/// <summary>
		/// 이미지 처리 중 발생한 문제
		/// </summary>
		[Browsable(false)]
		public Error ErrorStatus
		{
			get
			{
				return m_Error;
			}
		}
		/// <summary>
		/// 배열 이미지 번호에 대한 파일명
		/// </summary>
		[Browsable(false)]
		public string ArrayFileName
		{
			get
			{
				return m_ArrayFileName;
			}
		}
		/// <summary>
		/// 배열 이미지 번호에 대한 파일위치
		/// </summary>
		[Browsable(false)]
		public string ArrayDirectoryName
		{
			get
			{
				return m_ArrayDirectory;
			}
		}
		/// <summary>
		/// 배열 이미지 번호에 대한 파일의 페이지
		/// </summary>
		[Browsable(false)]
		public int ArrayPageNumber
		{
			get
			{
				return m_FilePage;
			}
		}
		/// <summary>
		/// Thumbnail 로딩 취소
		/// </summary>
		[Browsable(false)]
		public bool Cancel
		{
			set
			{
				m_Cancel = value;
			}
		}
		/// <summary>
		/// Thumbnail에 표시되는 이미지 파일명의 번호(1부터 시작)
		/// </summary>
		[Browsable(false)]
		public int ArrayImageNumber
		{
			set
			{
				if (m_TotalImages < 1 || m_ImageLink == null || m_PictureBox == null)
				{
					return;
				}
				value -= 1;
				if (value < 0 || value >= m_TotalImages)
				{
					return;
				}
				m_ArrayDirectory = m_ImageLink[value].DirectoryName;
				m_ArrayFileName = m_ImageLink[value].FileName;
				m_FilePage = m_ImageLink[value].Index;
			}
		}
		/// <summary>
		/// 텍스트 색상
		/// </summary>
		[Category("ImageKit"), DefaultValue(typeof(System.Drawing.Color), "Black")]
		public System.Drawing.Color TextColor
		{
			get
			{
				return m_TextColor;
			}
			set
			{
				if (m_TextColor == value)
				{
					return;
				}
				m_TextColor = value;
				if (!DesignMode)
				{
					Invalidate();
				}
			}
		}
		/// <summary>
		/// 텍스트 배경 색상
		/// </summary>
		[Category("ImageKit"), DefaultValue(typeof(System.Drawing.Color), "White")]
		public System.Drawing.Color TextBackColor
		{
			get
			{
				return m_TextBackColor;
			}
			set
			{
				if (m_TextBackColor == value)
				{
					return;
				}
				m_TextBackColor = value;
				if (!DesignMode)
				{
					Invalidate();
				}
			}
		}
		/// <summary>
		/// 텍스트 배경 투명 여부
		/// </summary>
		[Category("ImageKit"), DefaultValue(true)]
		public bool TextTransparent
		{
			get
			{
				return m_TextTransparent;
			}
			set
			{
				if (m_TextTransparent == value)
				{
					return;
				}
				m_TextTransparent = value;
				if (!DesignMode)
				{
					Invalidate();
				}
			}
		}
		/// <summary>
		/// 선택된 텍스트 색상
		/// </summary>
		[Category("ImageKit"), DefaultValue(typeof(System.Drawing.Color), "Black")]
		public System.Drawing.Color SelectTextColor
		{
			get
			{
				return m_SelectTextColor;
			}
			set
			{
				if (m_SelectTextColor == value)
				{
					return;
				}
				m_SelectTextColor = value;
				if (!DesignMode)
				{
					Invalidate();
				}
			}
		}
		/// <summary>
		/// 선택된 텍스트 배경 색상
		/// </summary>
		[Category("ImageKit"), DefaultValue(typeof(System.Drawing.Color), "White")]
		public System.Drawing.Color SelectTextBackColor
		{
			get
			{
				return m_SelectTextBackColor;
			}
			set
			{
				if (m_SelectTextBackColor == value)
				{
					return;
				}
				m_SelectTextBackColor = value;
				if (!DesignMode)
				{
					Invalidate();
				}
			}
		}
		/// <summary>
		/// 선택된 텍스트 배경 투명 여부
		/// </summary>
		[Category("ImageKit"), DefaultValue(true)]
		public bool SelectTextTransparent
		{
			get
			{
				return m_SelectTextTransparent;
			}
			set
			{
				if (m_SelectTextTransparent == value)
				{
					return;
				}
				m_SelectTextTransparent = value;
				if (!DesignMode)
				{
					Invalidate();
				}
			}
		}
		/// <summary>
		/// 표시된 이미지 파일의 갯수
		/// </summary>
		[Browsable(false)]
		public int TotalImageNumber
		{
			get
			{
				return m_TotalImages;
			}
		}
		/// <summary>
		/// 라이센스
		/// </summary>
		[Browsable(false)]
		public string LicenseKey
		{
			set
			{
				m_LicenseKey = value;
				m_ikFile.LicenseKey = value;
			}
		}

		/// <summary>
		/// 키보드 상태 저장
		/// </summary>
		/// <param name="bMultipleClick">Control 키 상태</param>
		/// <param name="bMultipleSelect">Shift 키 상태</param>
		/// <param name="uKeys">키보드 상태</param>
		private void KeyControl(bool bMultipleClick, bool bMultipleSelect, System.Windows.Forms.Keys uKeys)
		{
			if (m_EnableSelect)
			{
				m_bShiftState = bMultipleSelect;
				m_bControlState = bMultipleClick;
				if (m_KeyState != uKeys)
				{
					m_KeyState = uKeys;
					MakeSingleSelect();
				}
			}
			else
			{
				m_bShiftState = false;
				m_bControlState = false;
			}
		}
		#endregion ReadOnly Accessors
		#endregion Accessors
		#region Methods
		/// <summary>
		/// 현재 표시중인 Thumbnail 들을 전부 해제합니다.
		/// </summary>
		public void Clear()
		{
			if (!TrialVersionCheck())
			{
				return;
			}

			m_Error = Error.OK;
			m_File = "";
			Display(false, System.Drawing.Rectangle.Empty);

			// Thumb 배열 생성
			CreateImageBuffer();
			CalculateLayout();
			// 배경 클리어
			ClearBackground(null, System.Drawing.Rectangle.Empty);
			// 버튼 제거
			DestroyItems();
			// 이미지 제거
			ReleaseImages();
			// 썸네일 항목 카운트
			m_ImageCount = 0;

			// 화면 갱신
			Invalidate();
		}
		/// <summary>
		/// Thumbnail 내에 Thumb 들을 표시합니다.
		/// </summary>
		/// <returns>함수 성공 여부</returns>
		public bool Display()
		{
			if (!TrialVersionCheck())
			{
				return false;
			}
			
			bool result = true;
			m_Error = Error.OK;
			DestroyItems();

			// 로딩시작 값 초기화
			m_onLoad = true;
			m_ArrayStart = 0;
			// Thumb 배열로 정보 변환
			LoadImagesToItems();

			m_onLoad = false;
			if (m_TotalImages == 0)
			{
				m_Error = Error.INVALID_FILE_IMAGE;
				result = false;
			}
			if (m_LoadMode == ThumbnailLoadMode.LoadFileDisplay || m_LoadMode == ThumbnailLoadMode.LoadMultiDisplay)
			{
				Invalidate(false);
			}
			return result;
		}
		/// <summary>
		///  기준으로 된 디렉토리의 모든 이미지 파일의 리스트를 확보합니다
		/// </summary>
		/// <returns>로딩이 성공적으로 끝났는지 여부</returns>
		public bool GetFiles()
		{
			if (!TrialVersionCheck())
			{
				return false;
			}
			
			m_onLoad = true;
			m_File = "";
			m_Cancel = false;
			m_ImageCount = 0;
			m_Error = Error.OK;
			int FileCount;
			bool result = true;

			if (m_LoadMode == ThumbnailLoadMode.LoadImageProperty)
			{
				m_onLoad = false;
				result = false;
				return result;
			}

			if (m_ClearOnLoad)
			{
				m_ArrayStart = 0;
				DestroyItems();
				ReleaseImages();
			}

			// 대상 파일 확장자 리스트 확보
			FileCount = GetFileCount();
			// 대상 파일 확장자가 없으면 종료
			if (FileCount < 1)
			{
				m_onLoad = false;
				result = false;
				return result;
			}

			AllocItemMemory();

			bool isNotSorted = m_TotalImages <= 1;
			GetExtensionFile(FileCount);
			UnAllocItemMemory();
			if (isNotSorted && m_Sort != ThumbnailSort.None && m_SortOrder != SortOrder.None && m_TotalImages > 1)
			{
				Array.Sort(m_ImageLink, new ThumbnailSortComparer(m_Sort, m_SortOrder, m_ExtensionList));
			}
			if (m_LoadMode == ThumbnailLoadMode.LoadFile || m_LoadMode == ThumbnailLoadMode.LoadMulti)
			{
				ReadyOfLoadingFile();
				RemoveEmptyData();
			}

			m_onLoad = false;

			return result;
		}
		/// <summary>
		/// 스크롤 단계만큼 스크롤 디스플레이
		/// </summary>
		/// <returns>스크롤 성공 여부</returns>
		public bool Scroll()
		{
			if (!TrialVersionCheck())
			{
				return false;
			}
			
			bool result = false;
			m_Error = Error.OK;
			if (m_TotalImages < 1)
			{
				return result;
			}
			if (m_onLoad)
			{
				return result;
			}
			if (m_ScrollDirection == ThumbnailScrollDirection.Vertical)
			{
				m_ArrayY += m_ScrollStep;
				if (m_ArrayY < 0)
				{
					m_ArrayY = 0;
				}
				if (m_ArrayY + m_YSize > m_ArrayHeight)
				{
					m_ArrayY = Math.Max(0, m_ArrayHeight - m_YSize);
				}
				m_ArrayStart = m_ArrayY * m_XSize;

				RedrawThumbnail(null);
				// 스크롤바 위치 조절
				OnScrollBarValueChanged();
			}
			else
			{
				m_ArrayX += m_ScrollStep;
				if (m_ArrayX < 0)
				{
					m_ArrayX = 0;
				}
				if (m_ArrayX + m_XSize > m_ArrayWidth)
				{
					m_ArrayX = Math.Max(0, m_ArrayWidth - m_XSize);
				}
				m_ArrayStart = m_ArrayX * m_YSize;

				RedrawThumbnail(null);
				// 스크롤바 위치 조절
				OnScrollBarValueChanged();
			}

			result = true;
			return result;
		}
		/// <summary>
		/// 로딩된 썸네일을 파일로 저장시킵니다
		/// </summary>
		public void UpdateThumbnailFile()
		{
			if (!TrialVersionCheck())
			{
				return;
			}
			m_Error = Error.BUFFER_REFRESH;
			m_PreImageNum = -1;
			m_PreMoveToImageNum = -1;
			if (m_LoadMode == ThumbnailLoadMode.LoadImageProperty)
			{
				m_Error = Error.OK;
				return;
			}
			bool recall = RewriteBinary();
			if (recall)
			{
				this.Invalidate();
				m_Error = Error.OK;
			}
		}
		/// <summary>
		/// 지정된 이미지가 선택되어 있는지를 확인합니다.
		/// <param name="imageNumber">이미지 번호(1부터 시작)</param>
		/// <returns>선택되어있는지 여부</returns>
		/// </summary>
		public bool IsSelected(int imageNumber)
		{
			if (!TrialVersionCheck())
			{
				return false;
			}
			
			m_Error = Error.OK;
			bool bResult = false;
			if (m_TotalImages < 1 || m_ImageLink == null || m_PictureBox == null)
			{
				m_Error = Error.BUFFER_NULL;
				return bResult;
			}
			imageNumber -= 1;
			if (imageNumber < 0 || imageNumber >= m_TotalImages)
			{
				m_Error = Error.OVERFLOW_BUFFER;
				return bResult;
			}
			if (m_ImageLink[imageNumber].IsChecked)
			{
				bResult = true;
			}
			return bResult;
		}

		/// <summary>
		/// 지정된 이미지의 선택을 해제합니다.
		/// <param name="imageNumber">이미지 번호(1부터 시작)</param>
		/// <returns>이미지 처리 성공 여부</returns>
		/// </summary>
		public bool DeSelectImage(int imageNumber)
		{
			if (!TrialVersionCheck())
			{
				return false;
			}
			
			m_Error = Error.OK;
			bool bResult = false;
			if (m_TotalImages < 1 || m_ImageLink == null || m_PictureBox == null)
			{
				m_Error = Error.BUFFER_NULL;
				return bResult;
			}
			imageNumber -= 1;
			if (imageNumber < 0 || imageNumber >= m_TotalImages)
			{
				m_Error = Error.OVERFLOW_BUFFER;
				return bResult;
			}
			if (m_ImageLink[imageNumber].Picture == null)
			{
				m_Error = Error.OVERFLOW_BUFFER;
				return bResult;
			}
			if (!m_ImageLink[imageNumber].IsChecked)
			{
				return bResult;
			}
			m_ImageLink[imageNumber].IsChecked = false;
			Invalidate();
			bResult = true;
			return bResult;
		}
		/// <summary>
		/// 지정된 이미지를 삭제합니다
		/// <param name="imageNumber">이미지 번호(1부터 시작)</param>
		/// <returns>이미지 처리 성공 여부</returns>
		/// </summary>
		public bool DeleteImage(int imageNumber)
		{
			if (!TrialVersionCheck())
			{
				return false;
			}
			
			m_Error = Error.OK;
			bool bResult = false;
			if (m_TotalImages < 1 || m_ImageLink == null || m_PictureBox == null)
			{
				m_Error = Error.BUFFER_NULL;
				return bResult;
			}
			imageNumber -= 1;
			if (imageNumber < 0 || imageNumber >= m_TotalImages)
			{
				m_Error = Error.OVERFLOW_BUFFER;
				return bResult;
			}
			if (m_ImageLink[imageNumber].Picture == null)
			{
				m_Error = Error.OVERFLOW_BUFFER;
				return bResult;
			}
			if (m_ImageLink[imageNumber].Picture != null)
			{
				m_ImageLink[imageNumber].Picture.Dispose();
			}
			int x;
			int i = 0;
			for (x = 0; x < m_TotalImages; x++)
			{
				if (x == imageNumber)
				{
					continue;
				}
				m_ImageLink[i] = m_ImageLink[x];
				i++;
			}
			m_TotalImages -= 1;
			ThumbnailItem[] temp = new ThumbnailItem[m_TotalImages];
			for (x = 0; x < m_TotalImages; x++)
			{
				temp[x] = m_ImageLink[x];
			}
			m_ImageLink = temp;
			if (m_ScrollDirection == ThumbnailScrollDirection.Vertical)
			{
				if (((m_XSize * m_YSize) - (m_TotalImages - m_ArrayStart)) >= m_XSize)
				{
					m_ArrayY -= 1;
				}
				if (m_ArrayY < 0)
				{
					m_ArrayY = 0;
				}
				m_ArrayStart = m_ArrayY * m_XSize;
			}
			else
			{
				if (((m_XSize * m_YSize) - (m_TotalImages - m_ArrayStart)) >= m_YSize)
				{
					m_ArrayX -= 1;
				}
				if (m_ArrayX < 0)
				{
					m_ArrayX = 0;
				}
				m_ArrayStart = m_ArrayX * m_YSize;
			}
			Invalidate(false);
			bResult = true;
			return bResult;
		}
		/// <summary>
		///  화살표키 또는 마우스 좌표에 의한 Thumbnail 이미지의 선택
		/// </summary>
		/// <param name="ekeys">화살표키 값</param>
		/// <param name="nX">마우스 클라이언트 X 좌표</param>
		/// <param name="nY">마우스 클라이언트 Y 좌표</param>
		/// <param name="bMouse">마우스에 의한 선택 여부</param>
		private void SelectImageAt(System.Windows.Forms.Keys ekeys, int nX, int nY, bool bMouse)
		{
			if (!bMouse)
			{
				m_StartNumOnClicked = -1;
				m_EndNumOnClicked = -1;
			}
			if (m_TotalImages < 1 || m_ImageLink == null || m_PictureBox == null)
			{
				return;
			}
			int activeImageNum;
			if (ekeys == System.Windows.Forms.Keys.None)
			{
				activeImageNum = GetImageNumAt(nX, nY);
			}
			else
			{
				activeImageNum = GetNextImageNum(ekeys);
			}

			if (activeImageNum < 0 || activeImageNum >= m_TotalImages)
			{
				return;
			}

			int i;
			int selectCount;
			if (!bMouse)
			{
				if (activeImageNum >= m_TotalImages || m_ImageLink[activeImageNum].Picture == null)
				{
					m_File = "";
					OnSelectFile(new ThumbnailEventArgs("", "", -1, m_TotalImages, new Rectangle()));
					return;
				}
			}

			m_ActiveImageNum = activeImageNum;
			// 드래그가 취소된 직후에는 선택 개수를 무시
			if (m_DragDrop)
			{
				m_DragDrop = false;
				selectCount = 0;
			}
			else
			{
				if (m_AllowDrag == true)
				{
					selectCount = GetSelectCount();
				}
				else
				{
					selectCount = 0;
				}
			}
			if (!bMouse && m_StartNumOnClicked == -1 && m_EndNumOnClicked == -1)
			{
				m_StartNumOnClicked = activeImageNum;
			}
			// Ctrl과 Shift가 눌려있지 않은 경우
			if (m_bControlState == false && m_bShiftState == false)
			{
				if (bMouse)
				{
					if (m_EndNumOnClicked != activeImageNum)
					{
						m_EndNumOnClicked = activeImageNum;
					}
					if (m_StartNumOnClicked >= 0 && m_EndNumOnClicked >= 0 && selectCount > 0 && m_StartNumOnClicked != m_EndNumOnClicked)
					{
						if (m_StartNumOnClicked < m_EndNumOnClicked)
						{
							m_EndNumOnClicked++;
						}
						SelectAMultiFiles(m_EndNumOnClicked);
						m_StartNumOnClicked = m_EndNumOnClicked;
						m_PreImageNum = m_StartNumOnClicked;
						m_EndNumOnClicked = -1;
						Invalidate(false);
						return;
					}
					if (!m_EnableSelect)
					{
						for (i = 0; i < m_TotalImages; i++)
						{
							m_ImageLink[i].IsChecked = false;
						}
					}
					if (m_PreImageNum >= 0)
					{
						m_ImageLink[m_PreImageNum].IsChecked = true;
					}
					return;
				}
				if (selectCount > 1)
				{
					m_PreImageNum = activeImageNum;
					m_PreMoveToImageNum = activeImageNum;
					if (m_ImageLink[activeImageNum].IsChecked)
					{
						return;
					}
				}
			}
			if (!m_EnableSelectMouse)
			{
				if (m_bControlState)
				{
					if (!(bMouse && selectCount == 0 || bMouse))
					{
						if (m_ImageLink[activeImageNum].IsChecked == false)
						{
							m_ImageLink[activeImageNum].IsChecked = true;
						}
						else
						{
							m_ImageLink[activeImageNum].IsChecked = false;
						}
						RefreshThumbnail(activeImageNum, true);
						m_PreImageNum = activeImageNum;
						m_PreMoveToImageNum = activeImageNum;
					}
					DrawThumbnail(null);
					return;
				}
				if (m_bShiftState == true)
				{
					if (m_PreImageNum == -1)
					{
						m_ImageLink[activeImageNum].IsChecked = true;
						RefreshThumbnail(activeImageNum, true);
						m_PreImageNum = activeImageNum;
						m_PreMoveToImageNum = activeImageNum;
					}
					else if (bMouse)
					{
						int iStartImageNum = Math.Min(m_PreImageNum, m_PreMoveToImageNum);
						int iEndImageNum = Math.Max(m_PreImageNum, m_PreMoveToImageNum);
						for (i = iStartImageNum; i <= iEndImageNum; i++)
						{
							m_ImageLink[i].IsChecked = false;
						}
						m_PreMoveToImageNum = activeImageNum;

						iStartImageNum = Math.Min(m_PreImageNum, m_PreMoveToImageNum);
						iEndImageNum = Math.Max(m_PreImageNum, m_PreMoveToImageNum);
						for (i = iStartImageNum; i <= iEndImageNum; i++)
						{
							m_ImageLink[i].IsChecked = true;
							RefreshThumbnail(i, true);
						}
					}
					DrawThumbnail(null);
					return;
				}
			}
			// 그 외의 상황에서는 선택된 이미지만 활성화
			MakeSingleSelect();
			for (i = 0; i < m_TotalImages; i++)
			{
				m_ImageLink[i].IsChecked = false;
			}
			m_ImageLink[activeImageNum].IsChecked = true;
			RefreshThumbnail(activeImageNum, true);
			m_PreImageNum = activeImageNum;
			m_PreMoveToImageNum = activeImageNum;
			DrawThumbnail(null);
		}
		/// <summary>
		/// 마우스 이동에 따른 이미지 선택 갱신
		/// </summary>
		/// <param name="nX">마우스 클라이언트 X 좌표</param>
		/// <param name="nY">마우스 클라이언트 Y 좌표</param>
		private void TrackMouseMove(int nX, int nY)
		{
			if (!m_AllowDrag && !m_EnableSelectMouse)
			{
				return;
			}
			if (m_TotalImages < 1 || m_ImageLink == null || m_PictureBox == null)
			{
				return;
			}
			if (m_bControlState || m_bShiftState)
			{
				return;
			}
			int imageNum = GetImageNumAt(nX, nY);
			if (m_AllowDrag && m_StartNumOnClicked >= 0 && m_StartNumOnClicked != imageNum && (m_Buttons & MouseButtons.Left) == MouseButtons.Left)
			{
				UpdateSelectImages(m_EndNumOnClicked, false);
				UpdateSelectImages(imageNum, true);
				m_EndNumOnClicked = imageNum;
				return;
			}
			if (m_EnableSelectMouse)
			{
				int i;
				if (imageNum < 0 || imageNum >= m_TotalImages)
				{
					OnMouseMoveOnThumbnail(new ThumbnailEventArgs("", "", -1, m_TotalImages, new Rectangle()));
					return;
				}
				if (!RefreshThumbnail(imageNum, false))
					return;

				MakeSingleSelect();
				for (i = 0; i < m_TotalImages; i++)
				{
					m_ImageLink[i].IsChecked = false;
				}
				m_ImageLink[imageNum].IsChecked = true;
				DrawThumbnail(null);
			}
		}
		/// <summary>
		/// 화면에 표시된 Thumb 의 선택 상태를 이미지 선택 상태로 갱신
		/// </summary>
		private void MakeSingleSelect()
		{
			if (m_TotalImages < 1 || m_ImageLink == null || m_PictureBox == null)
				return;
			for (int i = 0; i < m_YSize; i++)
			{
				for (int j = 0; j < m_XSize; j++)
				{
					int index = GetBoxIndex(j, i);
					int num = GetIndexNum(j, i);
					if (num < m_TotalImages)
					{
						m_PictureBox[index].IsSelected = m_ImageLink[num].IsChecked;
					}
				}
			}
		}
		/// <summary>
		/// 이미지 정보를 Thumb 배열로 변환하여 표시
		/// </summary>
		private void LoadImagesToItems()
		{
			m_Error = Error.OK;
			m_Cancel = false;
			m_needRaiseScrollBar = false;
			m_Position = -1;
			Display(true, new Rectangle());
			CreateImageBuffer();
			CalculateLayout();
			if (m_ImageBoxWidth != m_XOldSize || m_ImageBoxHeight != m_YOldSize)
			{
				ClearBackground(null, new Rectangle());
			}
			m_XOldSize = m_ImageBoxWidth;
			m_YOldSize = m_ImageBoxHeight;
			m_onDraw = true;
			RedrawThumbnail(null);
			m_onDraw = false;
			if (m_needRaiseScrollBar)
			{
				if (m_ScrollDirection == ThumbnailScrollDirection.Vertical)
				{
					m_VScrollBar.Enabled = true;
					return;
				}
				m_HScrollBar.Enabled = true;
			}
		}
		/// <summary>
		/// 화살표키에 따른 다음 이미지 번호 획득
		/// </summary>
		/// <param name="ns">키 값</param>
		/// <returns>이미지 번호</returns>
		private int GetNextImageNum(System.Windows.Forms.Keys ns) {
			int imageNum;
			int x;
			int y;
			int result;

			switch (ns)
			{
				case System.Windows.Forms.Keys.Prior:
				case System.Windows.Forms.Keys.Next:
				case System.Windows.Forms.Keys.Left:
				case System.Windows.Forms.Keys.Up:
				case System.Windows.Forms.Keys.Right:
				case System.Windows.Forms.Keys.Down:
					break;
				default:
					result = -1;
					return result;
			}
			int scrollType = 0;
			int offset = 0;
			if (m_ScrollDirection == ThumbnailScrollDirection.Vertical)
			{
				// Vertical
				switch (ns)
				{
					case System.Windows.Forms.Keys.Left:
						offset = -1;
						break;
					case System.Windows.Forms.Keys.Right:
						offset = 1;
						break;
					case System.Windows.Forms.Keys.Up:
						offset = -m_XSize;
						break;
					case System.Windows.Forms.Keys.Down:
						offset = m_XSize;
						break;
				}
			}
			else
			{
				// Horizontal
				switch (ns)
				{
					case System.Windows.Forms.Keys.Left:
						offset = -m_YSize;
						break;
					case System.Windows.Forms.Keys.Right:
						offset = m_YSize;
						break;
					case System.Windows.Forms.Keys.Up:
						offset = -1;
						break;
					case System.Windows.Forms.Keys.Down:
						offset = 1;
						break;
				}
			}
			imageNum = m_ActiveImageNum + offset;
			if (imageNum < 0 || imageNum >= m_TotalImages)
			{
				result = imageNum;
				return result;
			}
			if (m_ScrollDirection == ThumbnailScrollDirection.Vertical)
			{
				// Vertical
				y = (m_ActiveImageNum - m_ArrayStart) / m_XSize;
				x = (m_ActiveImageNum - m_ArrayStart) % m_XSize;
				if (y == 0 && m_ArrayStart > 0 && ns == System.Windows.Forms.Keys.Up)
				{
					scrollType = 1;
				}
				if (y == 0 && x == 0 && m_ArrayStart > 0 && ns == System.Windows.Forms.Keys.Left)
				{
					scrollType = 1;
				}
				if (y == m_YSize - 1 && imageNum < m_TotalImages && ns == System.Windows.Forms.Keys.Down)
				{
					scrollType = 2;
				}
				if (y == m_YSize - 1 && x == m_XSize - 1 && imageNum < m_TotalImages && ns == System.Windows.Forms.Keys.Right)
				{
					scrollType = 2;
				}
			}
			else
			{
				// Horizontal
				x = (m_ActiveImageNum - m_ArrayStart) / m_YSize;
				y = (m_ActiveImageNum - m_ArrayStart) % m_YSize;
				if (x == 0 && m_ArrayStart > 0 && ns == System.Windows.Forms.Keys.Left)
				{
					scrollType = 3;
				}
				if (y == 0 && x == 0 && m_ArrayStart > 0 && ns == System.Windows.Forms.Keys.Up)
				{
					scrollType = 3;
				}
				if (x == m_XSize - 1 && imageNum < m_TotalImages && ns == System.Windows.Forms.Keys.Right)
				{
					scrollType = 4;
				}
				if (y == m_YSize - 1 && x == m_XSize - 1 && imageNum < m_TotalImages && ns == System.Windows.Forms.Keys.Down)
				{
					scrollType = 4;
				}
			}

			if (scrollType == 1)
			{
				OnVScroll(System.Windows.Forms.ScrollEventType.SmallDecrement, 0);
			}
			if (scrollType == 2)
			{
				OnVScroll(System.Windows.Forms.ScrollEventType.SmallIncrement, 0);
			}
			if (scrollType == 3)
			{
				OnHScroll(System.Windows.Forms.ScrollEventType.SmallDecrement, 0);
			}
			if (scrollType == 4)
			{
				OnHScroll(System.Windows.Forms.ScrollEventType.SmallIncrement, 0);
			}
			if (m_ScrollDirection == ThumbnailScrollDirection.Vertical)
			{
				// Vertical
				if (ns == System.Windows.Forms.Keys.Prior)
				{
					OnVScroll(System.Windows.Forms.ScrollEventType.LargeDecrement, 0);
				}
				if (ns == System.Windows.Forms.Keys.Next)
				{
					OnVScroll(System.Windows.Forms.ScrollEventType.LargeIncrement, 0);
				}
			}
			else
			{
				// Horizontal
				if (ns == System.Windows.Forms.Keys.Prior)
				{
					OnHScroll(System.Windows.Forms.ScrollEventType.LargeDecrement, 0);
				}
				if (ns == System.Windows.Forms.Keys.Next)
				{
					OnHScroll(System.Windows.Forms.ScrollEventType.LargeIncrement, 0);
				}
			}
			result = imageNum;
			return result;
		}
		/// <summary>
		/// 현재 선택된 이미지의 개수
		/// </summary>
		/// <returns>현재 선택된 이미지의 개수</returns>
		private int GetSelectCount()
		{
			int count = 0;
			for (int Cnt = 0; Cnt < m_TotalImages; Cnt++)
			{
				if (this.m_ImageLink[Cnt].IsChecked)
					count++;
			}
			return count;
		}
		/// <summary>
		/// 선택된 이미지를 지정 위치로 이동
		/// </summary>
		private void SelectAMultiFiles(int index)
		{
			if (m_TotalImages < 2 || index < 0 || index > m_TotalImages)
			{
				return;
			}
			int Cnt, newIndex, checkedCount, oldIndex;
			newIndex = checkedCount = oldIndex = 0;
			int StartPoint = -1;
			ThumbnailItem[] newImageLink = new ThumbnailItem[m_TotalImages];
			ThumbnailItem[] OldImageLink = new ThumbnailItem[m_TotalImages];

			for (Cnt = 0; Cnt < m_TotalImages; Cnt++)
			{
				if (this.m_ImageLink[Cnt].IsChecked)
				{
					newImageLink[newIndex++] = this.m_ImageLink[Cnt];
					checkedCount++;
					if (StartPoint == -1)
					{
						StartPoint = Cnt;
					}
				}
				else
				{
					OldImageLink[oldIndex++] = this.m_ImageLink[Cnt];
				}
			}
			if (StartPoint < index + checkedCount)
			{
				index -= checkedCount;
			}
			if (index < 0)
			{
				index = 0;
			}

			newIndex = oldIndex = 0;
			for (Cnt = 0; Cnt < m_TotalImages; Cnt++)
			{
				if (Cnt >= index && Cnt < index + checkedCount)
				{
					m_ImageLink[Cnt] = newImageLink[newIndex++];
				}
				else
				{
					m_ImageLink[Cnt] = OldImageLink[oldIndex++];
				}
			}
		}
		/// <summary>
		/// 지정 위치에 빈 이미지 항목을 삽입 (마지막 항목은 밀려남)
		/// </summary>
		private void InsertEmptyItem(int index)
		{
			if (m_TotalImages < 2 || index < 0 || index > m_TotalImages - 2)
			{
				return;
			}

			for (int Cnt = m_TotalImages - 1; Cnt > index; Cnt--)
			{
				this.m_ImageLink[Cnt] = this.m_ImageLink[Cnt - 1];
			}
			this.m_ImageLink[index].Picture = null;
			this.m_ImageLink[index].DirectoryName = "";
			this.m_ImageLink[index].FileName = "";
			this.m_ImageLink[index].Caption = "";
			this.m_ImageLink[index].Index = 0;
			this.m_ImageLink[index].IsChecked = false;
		}
		private void UpdateSelectImages(int index, bool selected)
		{
			if (m_StartNumOnClicked < 0 || m_StartNumOnClicked >= m_TotalImages || index < 0 || index >= m_TotalImages)
			{
				return;
			}
			for (int i = Math.Min(m_StartNumOnClicked, index); i <= Math.Max(m_StartNumOnClicked, index); i++)
			{
				m_ImageLink[i].IsChecked = selected;
				Invalidate(GetRefreshTumbnailRect(i));
			}
		}
		/// <summary>
		/// 대상 파일 확장자 목록 확보
		/// </summary>
		/// <returns>확장자 개수</returns>
		private int GetFileCount()
		{
			if (m_FilePath == null || m_FilePath.Length < 1)
			{
				m_Error = Error.OVERFLOW_BUFFER;
				return 0;
			}
			if (!FileHelpers.IsOnLogicalDrive(m_FilePath))
			{
				m_Error = Error.OVERFLOW_BUFFER;
				return 0;
			}
			m_ExtensionList = FileHelpers.SplitExtensionList(m_FilePath, m_FileExtension);
			if (m_ExtensionList == null)
			{
				m_Error = Error.OVERFLOW_BUFFER;
				return 0;
			}
			return m_ExtensionList.Length;
		}
		/// <summary>
		/// 원본 이미지에 대한 비율 유지 크기 결정
		/// </summary>
		/// <param name="src_width">원본 이미지 폭</param>
		/// <param name="src_height">원본 이미지 높이</param>
		/// <param name="tmpWidth">조정된 폭</param>
		/// <param name="tmpHeight">조정된 높이</param>
		private void GetThumbImageSize(int src_width, int src_height, out int tmpWidth, out int tmpHeight)
		{
			tmpWidth = tmpHeight = 0;
			if (src_width > src_height)
			{
				// 폭이 높이보다 크면
				tmpWidth = m_ImageSize;
				tmpHeight = (int)(1.0 * tmpWidth * src_height / src_width + 0.5);
			}
			else
			{
				// 높이가 폭보다 크면
				tmpHeight = m_ImageSize;
				tmpWidth = (int)(1.0 * tmpHeight * src_width / src_height + 0.5);
			}
		}
		/// <summary>
		/// 자체 Thumbnail 이미지를 그려냄
		/// </summary>
		/// <param name="g">graphics</param>
		private void DrawThumbnail(System.Drawing.Graphics g)
		{
			int itemY;
			int itemX;
			Graphics uG = g;
			if (uG == null)
			{
				uG = this.CreateGraphics();
				if (uG.PageUnit != GraphicsUnit.Pixel)
				{
					uG.PageUnit = GraphicsUnit.Pixel;
				}
			}
			for (itemY = 0; itemY < m_YSize; itemY++)
			{
				for (itemX = 0; itemX < m_XSize; itemX++)
				{
					int imageNum = GetIndexNum(itemX, itemY);
					if (imageNum < m_TotalImages)
					{
						DrawFrame(uG, itemX, itemY);
						if (DrawImage(uG, itemX, itemY))
						{
							DrawFrame(uG, itemX, itemY);
						}
					}
				}
			}
			if (g == null)
			{
				uG.Dispose();
			}
		}
		/// <summary>
		/// 이미지 버튼의 텍스트 영역 획득
		/// <param name="index">Thumb index</param>
		/// <returns>테두리 크기</returns>
		/// </summary>
		private Rectangle GetImageBorder(int index)
		{
			Rectangle rectResult;

			int left = m_PictureBox[index].Left;
			int top = m_PictureBox[index].Top;
			int right = m_PictureBox[index].Width;
			int bottom = m_PictureBox[index].Height;
			left += m_ColumnMargin / 2;
			right -= m_ColumnMargin / 2;

			if (m_Style == ThumbnailStyle.Button)
			{
				top = m_PictureBox[index].Height - (int)(m_RowMargin * 1.8);
			}
			if (m_Style == ThumbnailStyle.Film)
			{
				top = m_PictureBox[index].Height - (int)(m_RowMargin * 2.7);
				bottom -= m_RowMargin;
			}
			if (m_Style == ThumbnailStyle.Custom)
			{
				top = m_PictureBox[index].Height - (int)(m_RowMargin * 1.8);
			}
			rectResult = new Rectangle(left, top, right - left, bottom - top);

			return rectResult;
		}
		/// <summary>
		/// 이미지에 대한 테두리를 그려냄
		/// </summary>
		/// <param name="g">graphics</param>
		/// <param name="color">테두리이 색상</param>
		/// <param name="rect">테두리의 크기</param>
		/// <param name="appearance">테두리 유형</param>
		/// <param name="borderVisible">테두리 표시 여부</param>
		private void CreateFrame(Graphics g, System.Drawing.Color color, Rectangle rect, ThumbnailAppearance appearance, bool borderVisible)
		{
			using (System.Drawing.SolidBrush brush = new System.Drawing.SolidBrush(color))
			{
				g.FillRectangle(brush, rect);
			}
			CreateFrame(g, rect, appearance, borderVisible);
		}
		/// <summary>
		/// 이미지에 대한 버튼을 그려냄
		/// </summary>
		/// <param name="g">graphics</param>
		/// <param name="bounds">버튼의 크기(버튼이 들어갈 프레임의 크기)</param>
		/// <param name="Up">Up버튼의 그림 表示여부</param>
		/// <param name="buttonsVisible">그림 表示여부</param>
		private void CreateButton(Graphics g, Rectangle bounds, bool Up, bool buttonsVisible)
		{
			System.Drawing.Image image;
			System.Drawing.Color color;

			if (Up)
			{
				image = m_PictureDn;
				color = m_ArrowColorDown;
			}
			else
			{
				image = m_PictureUp;
				color = m_ArrowColorUp;
			}

			if (buttonsVisible)
			{
				System.Drawing.SolidBrush myBrush = new System.Drawing.SolidBrush(color);
				try
				{
					g.FillRectangle(myBrush, bounds);
				}
				finally
				{
					if (myBrush != null)
						myBrush.Dispose();
				}
			}
			if (image == null)
			{
				return;
			}
			Bitmap bmap = (Bitmap)image.Clone();
			try
			{
				bmap.MakeTransparent(System.Drawing.Color.Black);
				g.DrawImage(bmap, bounds);
			}
			finally
			{
				if (bmap != null)
					bmap.Dispose();
			}
		}
		/// <summary>
		/// 이미지의 번호에 대한 위치 정보 획득
		/// </summary>		
		/// <param name="itemX">thumb x 배열 위치</param>
		/// <param name="itemY">thumb y 배열 위치</param>
		/// <param name="x">thumb Left Top 시작 위치 X</param>
		/// <param name="y">thumb Left Top 시작 위치 Y</param>
		private void GetBoxPoint(int itemX, int itemY, out int x, out int y)
		{
			switch (m_Style)
			{
				case ThumbnailStyle.Button:
					x = (m_ImageBoxWidth + m_ColumnSpacing) * itemX + m_RowSpacing;
					break;
				case ThumbnailStyle.Film:
					x = (m_ImageBoxWidth + 1) * itemX + m_RowSpacing;
					break;
				case ThumbnailStyle.Custom:
					x = (m_ImageBoxWidth + m_ColumnSpacing) * itemX + m_RowSpacing;
					break;
				default:
					x = (m_ImageBoxWidth + m_ColumnSpacing) * itemX + m_RowSpacing;
					break;
			}
			y = (m_ImageBoxHeight + m_ColumnSpacing) * itemY + m_RowSpacing;
		}
		/// <summary>
		/// thumb 위치에 대한 이미지 번호 확보
		/// </summary>
		/// <returns>이미지 번호</returns>
		private int GetIndexNum(int itemX, int itemY)
		{
			int imageNum;
			if (m_ScrollDirection == ThumbnailScrollDirection.Vertical)
			{
				imageNum = itemY * m_XSize + itemX;
			}
			else
				imageNum = itemY + itemX * m_YSize;

			return imageNum + m_ArrayStart;
		}
		/// <summary>
		/// itemX,itemY 위치한 툼네일 배열 확보
		/// </summary>
		/// <returns>툼네일 배열</returns>
		private int GetBoxIndex(int itemX, int itemY)
		{
			return itemY * m_XSize + itemX;
		}
		/// <summary>
		/// 이미지 선택 여부
		/// </summary>
		/// <param name="ItemIndex">이미지 번호</param>
		/// <returns>이미지 선택 여부</returns>
		private bool IsSelectImage(int ItemIndex)
		{
			bool result = false;
			if (m_ImageLink != null && m_ImageLink[ItemIndex].IsChecked)
			{
				result = true;
			}
			return result;
		}
		#region Scrollbar
		/// <summary>
		/// 수직 스크롤바를 움직임
		/// </summary>
		/// <param name="sender">object</param>
		/// <param name="e">scroll 정보</param>
		private void OnVScroll(object sender, ScrollEventArgs e)
		{
			if (!DesignMode)
			{
				Focus();
			}
			if (m_onLoad)
			{
				return;
			}
			OnVScroll(e.Type, e.NewValue);
			OnScrollBarValueChanged();
		}
		/// <summary>
		/// 수평 스크롤바를 움직임
		/// </summary>
		/// <param name="sender">object</param>
		/// <param name="e">scroll 정보</param>
		private void OnHScroll(object sender, ScrollEventArgs e)
		{
			if (!DesignMode)
			{
				Focus();
			}
			if (m_onLoad)
			{
				return;
			}
			OnHScroll(e.Type, e.NewValue);
			OnScrollBarValueChanged();
		}
		/// <summary>
		/// 수직 방향 스크롤
		/// <param name="type">스크롤 방식</param>
		/// <param name="NewValue">갱신될 스크롤바의 위치</param>
		/// </summary>
		private void OnVScroll(System.Windows.Forms.ScrollEventType type, int NewValue)
		{
			switch (type)
			{
				case System.Windows.Forms.ScrollEventType.SmallDecrement:
					m_ArrayY -= this.m_ScrollStep;
					if (m_ArrayY < 0)
					{
						m_ArrayY = 0;
					}
					m_ArrayStart = this.m_ArrayY * this.m_XSize;
					RedrawThumbnail(null);
					break;
				case System.Windows.Forms.ScrollEventType.SmallIncrement:
					m_ArrayY += this.m_ScrollStep;
					if (m_ArrayY + m_YSize > m_ArrayHeight)
					{
						m_ArrayY = m_ArrayHeight - m_YSize;
					}
					m_ArrayStart = this.m_ArrayY * this.m_XSize;
					RedrawThumbnail(null);
					break;
				case System.Windows.Forms.ScrollEventType.ThumbTrack:
					m_ArrayY = NewValue;
					m_ArrayStart = this.m_ArrayY * this.m_XSize;
					RedrawThumbnail(null);
					break;
				case System.Windows.Forms.ScrollEventType.LargeDecrement:
					m_ArrayY -= this.m_YSize;
					if (m_ArrayY < 0)
					{
						m_ArrayY = 0;
					}
					m_ArrayStart = this.m_ArrayY * this.m_XSize;
					RedrawThumbnail(null);
					break;
				case System.Windows.Forms.ScrollEventType.LargeIncrement:
					m_ArrayY += this.m_YSize;
					if (m_ArrayY + m_YSize > m_ArrayHeight)
					{
						m_ArrayY = m_ArrayHeight - m_YSize;
					}
					m_ArrayStart = this.m_ArrayY * this.m_XSize;
					RedrawThumbnail(null);
					break;
				case System.Windows.Forms.ScrollEventType.First:
					m_ArrayY = 0;
					m_ArrayStart = this.m_ArrayY * this.m_XSize;
					RedrawThumbnail(null);
					break;
				// 제일 뒤
				case System.Windows.Forms.ScrollEventType.Last:
					m_ArrayY = m_ArrayHeight - m_YSize;
					m_ArrayStart = this.m_ArrayY * this.m_XSize;
					RedrawThumbnail(null);
					break;
				case System.Windows.Forms.ScrollEventType.ThumbPosition:
					break;
			}
		}
		/// <summary>
		/// 수평 방향 스크롤
		/// </summary>
		/// <param name="type">스크롤 방식</param>
		/// <param name="NewValue">갱신될 스크롤바의 위치</param>
		private void OnHScroll(System.Windows.Forms.ScrollEventType type, int NewValue)
		{
			switch (type)
			{
				case System.Windows.Forms.ScrollEventType.SmallDecrement:
					m_ArrayX -= m_ScrollStep;
					if (m_ArrayX < 0)
					{
						m_ArrayX = 0;
					}
					m_ArrayStart = m_ArrayX * m_YSize;
					RedrawThumbnail(null);
					break;
				case System.Windows.Forms.ScrollEventType.SmallIncrement:
					m_ArrayX += m_ScrollStep;
					if (m_ArrayX + m_XSize > m_ArrayWidth)
					{
						m_ArrayX = m_ArrayWidth - m_XSize;
					}
					m_ArrayStart = m_ArrayX * m_YSize;
					RedrawThumbnail(null);
					break;
				case System.Windows.Forms.ScrollEventType.ThumbTrack:
					m_ArrayX = NewValue;
					m_ArrayStart = m_ArrayX * m_YSize;
					RedrawThumbnail(null);
					break;
				case System.Windows.Forms.ScrollEventType.LargeDecrement:
					m_ArrayX -= m_XSize;
					if (m_ArrayX < 0)
					{
						m_ArrayX = 0;
					}
					m_ArrayStart = m_ArrayX * m_YSize;
					RedrawThumbnail(null);
					break;
				case System.Windows.Forms.ScrollEventType.LargeIncrement:
					m_ArrayX += m_XSize;
					if (m_ArrayX + m_XSize > m_ArrayWidth)
					{
						m_ArrayX = m_ArrayWidth - m_XSize;
					}
					m_ArrayStart = m_ArrayX * m_YSize;
					RedrawThumbnail(null);
					break;
				case System.Windows.Forms.ScrollEventType.First:
					m_ArrayX = 0;
					m_ArrayStart = m_ArrayX * m_YSize;
					RedrawThumbnail(null);
					break;
				case System.Windows.Forms.ScrollEventType.Last:
					m_ArrayX = m_ArrayWidth - m_XSize;
					m_ArrayStart = m_ArrayX * m_YSize;
					RedrawThumbnail(null);
					break;
				case System.Windows.Forms.ScrollEventType.ThumbPosition:
					break;
			}
		}
		/// <summary>
		/// 스크롤 상태에 따른 스크롤바 위치 조절
		/// </summary>
		private void OnScrollBarValueChanged()
		{
			if (m_Scrollbar)
			{
				if (m_ScrollDirection == ThumbnailScrollDirection.Vertical)
				{
					m_VScrollBar.Value = m_ArrayY;
					return;
				}
				m_HScrollBar.Value = m_ArrayX;
			}
		}
		#endregion Scrollbar
		#region 이미지버퍼
		/// <summary>
		/// 화면상의 Thumb 선택 상태를 이미지 선택 상태로 갱신
		/// </summary>
		private void LoadImageBufferToItemBuffer()
		{
			if (m_ImageLink == null)
			{
				return;
			}
			if (m_PictureBox == null)
			{
				return;
			}
			for (int i = 0; i < m_YSize; i++)
			{
				for (int j = 0; j < m_XSize; j++)
				{
					int index = GetBoxIndex(j, i);
					int num = GetIndexNum(j, i);
					if (num < m_TotalImages)
					{
						m_PictureBox[index].IsSelected = m_ImageLink[num].IsChecked;
					}
					else
					{
						m_PictureBox[index].IsSelected = false;
					}
				}
			}
		}
		/// <summary>
		/// 화면상의 Thumb 배열 생성
		/// </summary>
		/// <returns>함수 성공 여부</returns>
		private bool CreateImageBuffer()
		{
			if (m_PictureBox != null)
			{
				m_PictureBox = null;
			}
			if (m_XSize < 1 || m_YSize < 1)
			{
				m_Error = Error.OVERFLOW_BUFFER;
				return false;
			}
			m_PictureBox = new ThumbnailLayout[m_XSize * m_YSize];
			if (m_PictureBox != null)
			{
				m_Error = Error.OK;
				return true;
			}
			m_Error = Error.OVERFLOW_MEM;
			return false;
		}
		/// <summary>
		/// 사용한 Thumb 배열 해제
		/// </summary>
		private void DestroyItems()
		{
			m_PictureBox = null;
		}
		/// <summary>
		/// 이미지 버퍼에 이미지 로딩
		/// </summary>
		private void ReadyOfLoadingFile()
		{
			for (int imageIndex = 0; imageIndex < m_TotalImages; imageIndex++)
			{
				LoadAImage(imageIndex);
			}
		}
		#endregion 이미지버퍼
		#region 이미지파일로딩
		/// <summary>
		/// 파일 검색
		/// <param name="FileCount">확장자 개수</param>
		/// </summary>
		private void GetExtensionFile(int FileCount)
		{
			int i, j;
			string src;
			string[] filenames = FileHelpers.SplitPathList(m_FilePath);
			if (filenames == null)
			{
				return;
			}

			StringBuilder szFileName = new StringBuilder();
			StringBuilder buf = new StringBuilder();

			for (j = 0; j < filenames.Length; j++)
			{
				for (i = 0; i < FileCount; i++)
				{
					buf.Length = 0;
					szFileName.Length = 0;
					szFileName.Append(filenames[j]);
					if (!FileHelpers.EndsWithBackslash(filenames[j]))
						szFileName.Append('\\');

					src = szFileName.ToString() + m_ExtensionList[i];
					if (FileHelpers.GetFileSizeSafe(src) < 1L && m_ExtensionList[i].IndexOf('.') == -1)
					{
						buf.Append(LicenseStrings.ReadSegmentAt182());
					}
					buf.Append(m_ExtensionList[i]);
					GetImagePerPage(filenames[j], buf.ToString(), m_ExtensionList[i]);
				}
			}
		}
		#endregion 이미지파일로딩
		/// <summary>
		/// 로딩된 이미지 해제
		/// </summary>
		private void ReleaseImages()
		{
			if (m_ImageLink != null)
			{
				for (int x = 0; x < m_TotalImages; x++)
				{
					if (m_ImageLink[x].Picture != null)
					{
						m_ImageLink[x].Picture.Dispose();
					}
				}
				m_ImageLink = null;
			}
			m_TotalImages = 0;
		}
		/// <summary>
		/// 마우스 좌표에 대한 이미지 번호 획득
		/// </summary>
		/// <param name="x">마우스 X 좌표</param>
		/// <param name="y">마우스 Y 좌표</param>
		/// <returns>이미지 번호</returns>
		private int GetImageNumAt(int x, int y)
		{
			int result = -1;
			int xCount;
			if (m_PictureBox == null)
				return result;

			int yCount = 0;
			xCount = 0;
			for (int row = 0; row < m_YSize; row++)
			{
				for (int column = 0; column < m_XSize; column++)
				{
					int boxIndex = row * m_XSize + column;
					if ((((x >= m_PictureBox[boxIndex].Left) && (x <= m_PictureBox[boxIndex].Width)) && (y >= m_PictureBox[boxIndex].Top)) && (y <= m_PictureBox[boxIndex].Height))
					{
						xCount = column;
						yCount = row;
						result = 1;
						break;
					}
				}
				if (result == 1)
				{
					break;
				}
			}
			if (result == -1)
				return result;

			if ((ThumbnailScrollDirection.Vertical == m_ScrollDirection))
			{
				result = yCount * m_XSize + xCount;
			}
			else
				result = yCount + xCount * m_YSize;

			if (result < 0)
				return -1;
			return result + m_ArrayStart;
		}
		/// <summary>
		/// 이미지 번호에 대한 Thumb 영역 획득
		/// <param name="imageNum">이미지 번호</param>
		/// <returns>Thumb 영역</returns>
		/// </summary>
		private System.Drawing.Rectangle GetRefreshTumbnailRect(int imageNum)
		{
			int x;
			int i;
			int left = 0;
			int top = 0;
			int right = 0;
			int bottom = 0;
			int Cnt = -1;
			for (x = 0; x < m_YSize; x++)
			{
				for (i = 0; i < m_XSize; i++)
				{
					if (GetIndexNum(i, x) == imageNum)
					{
						Cnt = GetBoxIndex(i, x);
						left = m_PictureBox[Cnt].Left;
						top = m_PictureBox[Cnt].Top;
						right = m_PictureBox[Cnt].Width;
						bottom = m_PictureBox[Cnt].Height;
						break;
					}
				}
				if (Cnt >= 0)
				{
					break;
				}
			}
			return new System.Drawing.Rectangle(left, top, right - left, bottom - top);
		}
		/// <summary>
		/// Thumb 위치의 이미지를 그려냄
		/// </summary>
		/// <param name="g">graphics</param>
		/// <param name="itemX">thumb x 배열 위치</param>
		/// <param name="itemY">thumb y 배열 위치</param>
		/// <returns>그리기 성공 여부</returns>
		private bool DrawItemImage(System.Drawing.Graphics g, int itemX, int itemY)
		{
			Graphics uG;
			bool result;
			int imageNum = GetIndexNum(itemX, itemY);
			if (imageNum >= m_TotalImages)
			{
				return false;
			}
			if (m_ImageLink == null)
			{
				return false;
			}
			if (m_ImageLink[imageNum].Picture == null)
			{
				return false;
			}
			uG = g;
			if (uG == null)
			{
				uG = this.CreateGraphics();
				if (uG.PageUnit != GraphicsUnit.Pixel)
				{
					uG.PageUnit = GraphicsUnit.Pixel;
				}
			}
			result = DrawPicture(uG, m_ImageLink[imageNum].Picture, m_ImageLink[imageNum].IsChecked, itemX, itemY);
			if (g == null)
			{
				uG.Dispose();
			}
			return result;
		}
		/// <summary>
		/// Thumb index에 대한 이미지 영역 획득
		/// </summary>
		/// <param name="ItemIndex">Thumb index</param>
		/// <returns>Rect 값</returns>
		private System.Drawing.Rectangle GetItemWithRect(int ItemIndex)
		{
			if (m_PictureBox == null)
			{
				return System.Drawing.Rectangle.Empty;
			}
			int left = m_PictureBox[ItemIndex].Left;
			int top = m_PictureBox[ItemIndex].Top;
			int right = m_PictureBox[ItemIndex].Width;
			int bottom = m_PictureBox[ItemIndex].Height;

			left += m_ColumnMargin;
			top += m_RowMargin;
			right -= m_ColumnMargin;
			if (m_ShowText)
			{
				if (m_Style == ThumbnailStyle.Button)
				{
					bottom -= m_RowMargin * 2;
				}
				if (m_Style == ThumbnailStyle.Film)
				{
					bottom -= m_RowMargin * 3;
				}
				if (m_Style == ThumbnailStyle.Custom)
				{
					bottom -= m_RowMargin * 2;
				}
			}
			else
			{
				bottom -= m_RowMargin;
			}
			return new System.Drawing.Rectangle(left, top, right - left, bottom - top);
		}
		/// <summary>
		/// 이미지 항목 제거 (파일 로딩 모드에서는 검색 개수만 증가)
		/// <param name="index">이미지 번호</param>
		/// </summary>
		private void RemoveImageLinkItem(int index)
		{
			if (m_LoadMode == ThumbnailLoadMode.LoadFile || m_LoadMode == ThumbnailLoadMode.LoadMulti)
			{
				m_ImageCount++;
				return;
			}
			if (m_TotalImages < 1)
			{
				return;
			}
			int target = 0;
			for (int fileIndex = 0; fileIndex < m_TotalImages; fileIndex++)
			{
				if (fileIndex == index)
				{
					target = fileIndex;
					continue;
				}
				if (target != fileIndex)
				{
					m_ImageLink[target] = m_ImageLink[fileIndex];
				}
				target++;
			}
			m_TotalImages -= 1;
		}
		/// <summary>
		/// 이미지가 로딩되지 않은 항목 제거
		/// </summary>
		private void RemoveEmptyData()
		{
			if (m_TotalImages < 1)
			{
				return;
			}

			int filesStartPos = 0;
			for (int n = 0; n < m_TotalImages; n++)
			{
				if (m_ImageLink[n].Picture != null)
				{
					filesStartPos += 1;
				}
			}
			if (filesStartPos < 1)
			{
				return;
			}
			ThumbnailItem[] copyFile = new ThumbnailItem[filesStartPos];
			for (int index = 0, x = 0; x < m_TotalImages; x++)
			{
				if (m_ImageLink[x].Picture != null)
				{
					copyFile[index] = m_ImageLink[x];
					index++;
				}
			}
			m_ImageLink = copyFile;
			m_TotalImages = filesStartPos;
		}
		/// <summary>
		/// Thumbnail 이미지를 정보 파일로 저장
		/// <returns>작업결과</returns>
		/// </summary>
		private bool RewriteBinary()
		{
			bool result = false;
			if (m_ThumbnailFile == null || m_ThumbnailFile.Length < 1)
			{
				return result;
			}
			if (m_TotalImages < 1)
			{
				System.IO.File.Delete(m_ThumbnailFile);
				return result;
			}

			long chk_pos;
			byte[] temp, strm;
			System.IO.FileStream fs = null;
			try
			{
				fs = new System.IO.FileStream(m_ThumbnailFile, System.IO.FileMode.Create, System.IO.FileAccess.Write, System.IO.FileShare.Write);
			}
			catch
			{
				m_Error = Error.INVALID_FILE_IMAGE;
				return false;
			}

			try
			{
				SortEntry bFoot;
				bFoot = new SortEntry();
				temp = System.Text.Encoding.Unicode.GetBytes(LicenseStrings.ReadSegmentAt198());
				bFoot.HeaderLength = temp.Length;
				strm = BitConverter.GetBytes(bFoot.HeaderLength);
				fs.Write(strm, 0, strm.Length);
				chk_pos = strm.Length;
				fs.Write(temp, 0, temp.Length);
				chk_pos += temp.Length;
				temp = BitConverter.GetBytes(m_ImageSize);
				fs.Write(temp, 0, temp.Length);
				if (fs.Position - chk_pos == temp.Length)
				{
					chk_pos += temp.Length;
					CachedThumbnail bContent;
					bContent = new CachedThumbnail();
					result = true;
					for (int Index = 0; Index < m_TotalImages; Index++)
					{
						temp = System.Text.Encoding.Unicode.GetBytes(m_ImageLink[Index].DirectoryName);
						bContent.DirectoryNameLength = temp.Length;
						strm = BitConverter.GetBytes(bContent.DirectoryNameLength);
						fs.Write(strm, 0, strm.Length);
						if (fs.Position - chk_pos != Marshal.SizeOf(bContent.DirectoryNameLength))
						{
							result = false;
							break;
						}
						chk_pos = fs.Position;
						fs.Write(temp, 0, bContent.DirectoryNameLength);
						if (fs.Position - chk_pos != bContent.DirectoryNameLength)
						{
							result = false;
							break;
						}
						chk_pos = fs.Position;
						temp = System.Text.Encoding.Unicode.GetBytes(m_ImageLink[Index].FileName);
						bContent.FileNameLength = temp.Length;
						strm = BitConverter.GetBytes(bContent.FileNameLength);
						fs.Write(strm, 0, strm.Length);
						if (fs.Position - chk_pos != Marshal.SizeOf(bContent.FileNameLength))
						{
							result = false;
							break;
						}
						chk_pos = fs.Position;
						fs.Write(temp, 0, bContent.FileNameLength);
						if (fs.Position - chk_pos != bContent.FileNameLength)
						{
							result = false;
							break;
						}
						chk_pos = fs.Position;
						temp = System.Text.Encoding.Unicode.GetBytes(m_ImageLink[Index].Caption.PadRight(14, '\0'));
						fs.Write(temp, 0, 28);

						if (fs.Position - chk_pos != 28)
						{
							result = false;
							break;
						}
						chk_pos = fs.Position;
						temp = BitConverter.GetBytes(m_ImageLink[Index].Index);
						fs.Write(temp, 0, Marshal.SizeOf(bContent.Page));
						if (fs.Position - chk_pos != Marshal.SizeOf(bContent.Page))
						{
							break;
						}
						chk_pos = fs.Position;
						if ((m_ImageLink[Index].Picture != null))
						{
							MemoryStream ms;
							ms = new MemoryStream();
							m_ImageLink[Index].Picture.Save(ms, ImageFormat.Jpeg);
							ms.Close();
							temp = ms.ToArray();
							bContent.ByteCount = temp.Length;
							strm = BitConverter.GetBytes(bContent.ByteCount);
							fs.Write(strm, 0, Marshal.SizeOf(bContent.ByteCount));
							chk_pos = fs.Position;
							fs.Write(temp, 0, bContent.ByteCount);
							if (((fs.Position - chk_pos) != bContent.ByteCount))
							{
								result = false;
								break;
							}
							chk_pos = fs.Position;
						}
					}
				}
			}
			finally
			{
				fs.Close();
			}
			return result;
		}
		/// <summary>
		/// 대상 확장자의 이미지 파일인지 확인
		/// </summary>
		/// <param name="filename">filename</param>
		/// <returns>이미지 파일 여부</returns>
		private bool isImageFile(string filename)
		{
			StringBuilder szPath = new StringBuilder();
			if (!FileHelpers.MatchFileExtension(filename, ref szPath, m_ExtensionList))
				return false;

			string ext = szPath.ToString();
			String ExtUpStr;
			string ExtPos = "";
			for (int Cnt = 0; Cnt < m_ExtensionList.Length; Cnt++)
			{
				ExtUpStr = m_ExtensionList[Cnt].ToUpper();
				if (ExtUpStr.IndexOf(ext) != -1)
				{
					ExtPos = m_ExtensionList[Cnt];
					break;
				}
			}

			if (ExtPos.Length < 1)
				return false;
			return true;
		}
		/// <summary>
		/// 라이센스 확인
		/// </summary>
		/// <returns>사용 가능 여부</returns>
		private bool TrialVersionCheck()
		{
			if (!TrialLicense.CheckLicense(m_LicenseKey))
			{
				m_Error = Error.INVALID_LICENSE;
				return false;
			}
			return true;
		}
		#endregion Methods

		#region InitializeComponent
		/// <summary>
		/// 디자이너 지원에 필요한 메소드입니다. 이 메소드의 내용을
		/// 코드 편집기로 수정하지 마십시오.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}
		#endregion InitializeComponent
	}
}
