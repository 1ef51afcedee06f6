/*
 * A formula button is attached to an editor control and shown only when the pointer nears the
 * editor's right edge, while a tiny Shape marker takes its place the rest of the time.
 * SetFormulaEditor must run first: it creates the marker, works out placement from the editor's
 * kind, adds both as children of the editor and subscribes to its mouse and location events.
 * Setting FormulaName afterwards lays a hyperlink showing the name over the editor and switches
 * the marker's state. Shape clips itself to a GraphicsPath built from its type and state and
 * paints that path. Errors in setup, activation and reactivation are swallowed silently.
 */
#pragma warning disable 1591
#pragma warning disable 1570
#pragma warning disable 1573
#pragma warning disable 1572
#pragma warning disable 1712
namespace ElleNex
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Windows.Forms;
    using DevExpress.Utils;

    /// <summary>
    /// Formula button.
    /// </summary>
    public class BFormulaButton : DevExpress.XtraEditors.SimpleButton, IFormulaButton
    {
        /// <summary>
        /// x - размер картинки.
        /// </summary>
        private const short PictureMarginX = 3;

        /// <summary>
        /// y - размер картинки.
        /// </summary>
        private const short PictureMarginY = 5;

        #region Events

        /// <summary>
        /// Occurs if user click on button.
        /// </summary>
        public event FormulaButtonEventHandler FormulaButtonClick;

        /// <summary>
        /// Событие обработки клика по кнопке.
        /// </summary>
        public event FormulaButtonPrepareActionEventHandler FormulaButtonPrepareAction;

        #endregion

        #region Internal Members

        /// <summary>
        /// Name shown on the overlay link. A null or empty value means no formula, which removes
        /// the link in ReActivateFormula.
        /// </summary>
        private string formulaName = string.Empty;

        /// <summary>
        /// Host control that the button and marker are added into. It is read by every mouse
        /// handler and by reactivation.
        /// </summary>
        private System.Windows.Forms.Control formulaEditor;

        /// <summary>
        /// Marker created in SetFormulaEditor. ActiveMode keeps it visible exactly when the button
        /// is hidden.
        /// </summary>
        private Shape shape;

        /// <summary>
        /// Hyperlink overlay that covers the whole editor while a formula name is set. It is
        /// rebuilt on each non-empty FormulaName assignment.
        /// </summary>
        private DevExpress.XtraEditors.HyperLinkEdit linkForm;

        /// <summary>
        /// When true, FormulaEditor_MouseMove narrows the hover zone by the system vertical scroll
        /// bar width. SetFormulaEditor sets it from the editor's type.
        /// </summary>
        private bool isTextHaveScroll;

        /// <summary>
        /// Editor foreground colour captured in SetFormulaEditor, taken from the BFilterDate when
        /// the editor is one.
        /// </summary>
        private Color previousColor;

        /// <summary>
        /// Editor category chosen in SetFormulaEditor. It decides the marker's top offset, the
        /// right border and the button's placement.
        /// </summary>
        private enControlType controlType;

        /// <summary>
        /// Container created by InitializeComponent and disposed in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the BFormulaButton class.
        /// </summary>
        public BFormulaButton()
        {
            this.InitializeComponent();
            // Zero margin, so layout containers add no spacing around the button.
            this.Margin = new System.Windows.Forms.Padding(0);
        }

        /// <summary>
        /// Initializes a new instance of the BFormulaButton class.
        /// </summary>
        /// <param name="container">Container</param>
        public BFormulaButton(IContainer container)
        {
            // Registering with the container lets it dispose this button along with its other
            // components.
            container.Add(this);
            this.InitializeComponent();
            this.Margin = new System.Windows.Forms.Padding(0);
        }

        #endregion

        #region Control properties

        /// <summary>
        /// Read or write formula name on button.
        /// </summary>
        public string FormulaName
        {
            get
            {
                return this.formulaName;
            }

            set
            {
                this.formulaName = value;
                // The setter refreshes the overlay and marker at once. It relies on
                // SetFormulaEditor having run; otherwise ReActivateFormula fails inside its catch
                // and the display is not updated. The boolean result is ignored here.
                this.ReActivateFormula();
            }
        }

        /// <summary>
        /// Read or write a formula editor on button.
        /// </summary>
        public System.Windows.Forms.Control FormulaEditor
        {
            get
            {
                return this.formulaEditor;
            }

            set
            {
                // Only stores the reference. No event handlers are attached and no marker is
                // created, unlike SetFormulaEditor.
                this.formulaEditor = value;
            }
        }
        #endregion

        /// <summary>
        /// Добавление обработчиков перемещения. На контрол - покраска кнопки, на кнопку - если мы внутри - активация формелы, если не в нутри - деактивация.
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">Mouse event args</param>
        private void FormulaEditor_MouseMove(object sender, MouseEventArgs e)
        {
            // The hover zone is the 30 pixels left of the editor's right border, with Y below the
            // button's height plus 4. Example: width 200 with no scroll bar gives rightBorder 200
            // and xMin 170, so X 180 and Y 10 with a button height of 20 shows the button. With a
            // 17-pixel scroll bar the zone becomes X 154 to 183.
            int rightBorder = this.formulaEditor.Width;
            if (isTextHaveScroll)
            {
                rightBorder = this.formulaEditor.Width - SystemInformation.VerticalScrollBarWidth;
            }

            int xMin = rightBorder - 30;
            if (e.X > xMin)
            {
                if (e.X <= rightBorder)
                {
                    if (e.Y < this.Height + 4)
                    {
                        this.ActiveMode(true);     
                        return;
                    }
                }
            }

            // Any point outside the zone hides the button and restores the marker, so moving away
            // from the edge turns it back off.
            this.ActiveMode(false);
        }

        /// <summary>
        /// Добавление обработчиков перемещения. На контрол - покраска кнопки, на кнопку - если мы внутри - активация формелы, если не в нутри - деактивация.
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">Mouse event args</param>
        private void FormulaButton_MouseMove(object sender, EventArgs e)
        {
            // Handler for the editor's LocationChanged. MousePosition is in screen coordinates and
            // Bounds is relative to the parent (the editor after SetFormulaEditor), so the point
            // is converted to the parent's client coordinates before the hit test.
            Point point = Control.MousePosition;
            point = this.Parent.PointToClient(point);
            using (Region buttonRegion = new Region(this.Bounds))
            {
                // A pointer still over the button keeps it shown; otherwise the button is hidden
                // and the marker returns.
                if (!buttonRegion.IsVisible(point))
                {
                    this.ActiveMode(false);
                }
            }
        }

        /// <summary>
        /// При перемещении кнопки она скрывается. Она должна показыватся только на объекте.
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">Event args</param>
        private void FormulaButton_MouseMove2(object sender, EventArgs e)
        {
            // Handler for the button's own LocationChanged. Any repositioning hides it, so it
            // reappears only after the next qualifying mouse move over the editor.
            this.ActiveMode(false);
        }

        /// <summary>
        /// Процедура активации и деактивации кнопки.
        /// </summary>
        /// <param name="state">Is active?</param>
        private void ActiveMode(bool state)
        {
            // The button and marker always take opposite visibility. If the marker does not exist
            // yet, the button's visibility is still set and the resulting exception is swallowed.
            try
            {
                this.Visible = state;
                this.shape.Visible = !state;
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Destroy events handles of object.
        /// </summary>
        protected override void DestroyHandle()
        {
            // Detaches the two editor handlers added in SetFormulaEditor before the handle goes.
            // Removing with a new delegate works because delegates compare by target and method.
            if (this.formulaEditor != null)
            {
                this.formulaEditor.LocationChanged -= new System.EventHandler(this.FormulaButton_MouseMove);
                this.formulaEditor.MouseMove -= new System.Windows.Forms.MouseEventHandler(this.FormulaEditor_MouseMove);       
            }

            base.DestroyHandle();
        }

        /// <summary>
        /// Click on button.
        /// </summary>
        /// <param name="e">Event Args</param>
        protected override void OnClick(EventArgs e)
        {
            // The base click runs first. Subscribers then get the modifier keys held at click
            // time, so they can tell a plain click from a Ctrl or Shift click.
            base.OnClick(e);

            if (this.FormulaButtonClick != null)
            {
                this.FormulaButtonClick(this, new FormulaButtonEventArgs(System.Windows.Forms.Form.ModifierKeys));
            }
        }

        /// <summary>
        /// Реактивация существующей формулы (светить кнопку или нет, если она есть).
        /// </summary>
        private bool ReActivateFormula()
        {
            // Returns true only when the whole update completes without an exception.
            bool result = false;

            try
            {
                // A null or empty name counts as no formula. The marker's State follows it, which
                // also switches the marker's colours and region.
                bool isEnable = !string.IsNullOrEmpty(this.formulaName);
                this.shape.State = isEnable;

                if (isEnable)
                {
                    // создаем ссылку на форму
                    if (this.linkForm != null)
                    {
                        // An existing overlay is detached, removed from the editor and disposed
                        // before a fresh one is built, so repeated assignments leave a single
                        // link.
                        this.linkForm.MouseMove -= new System.Windows.Forms.MouseEventHandler(this.FormulaEditor_MouseMove);
                        this.formulaEditor.Controls.Remove(this.linkForm);
                        this.linkForm.Dispose();
                    }

                    this.linkForm = new DevExpress.XtraEditors.HyperLinkEdit();
                    this.formulaEditor.Controls.Add(this.linkForm);
                    // The link covers the editor's full size at creation and is brought to front.
                    // The marker is then raised above it so it stays visible on top.
                    this.linkForm.SetBounds(0, 0, this.formulaEditor.Width, this.formulaEditor.Height);
                    this.linkForm.BringToFront();
                    this.linkForm.Text = this.FormulaName;
                    this.shape.BringToFront();

                    // подписываемся на движение мыши
                    this.linkForm.MouseMove += new System.Windows.Forms.MouseEventHandler(this.FormulaEditor_MouseMove);
                }
                else
                {
                    // удаляем ссылку на форму
                    this.linkForm.MouseMove -= new System.Windows.Forms.MouseEventHandler(this.FormulaEditor_MouseMove);
                    // Clearing the name removes the overlay from the editor and drops the
                    // reference.
                    this.formulaEditor.Controls.Remove(this.linkForm);
                    this.linkForm = null;
                }

                // When the editor's Tag is a BFilter.Item, its Additional internal control is
                // shown only while no formula is set.
                if (this.formulaEditor.Tag is BFilter.Item)
                {
                    BFilter.Item filterItem = (BFilter.Item)this.formulaEditor.Tag;
                    filterItem.SetInternalControlStateVisible(BFilter.ControlInternalType.Additional, !isEnable);
                }

                result = true;
            }
            catch (Exception)
            {
            }

            return result;
        }

        /// <summary>
        /// Set formula editor.
        /// </summary>
        /// <param name="cntr">Control</param>
        public void SetFormulaEditor(System.Windows.Forms.Control cntr)
        {
            // Any exception during setup is swallowed. The steps run in order: create the marker
            // and button, classify the editor, compute positions, add children, then subscribe to
            // events.
            try
            {
                // Both offsets default to 0. buttonAddLeft ends up as the Y argument of the final
                // SetBounds, not X.
                int buttonTop = 0;
                short buttonAddLeft = 0;
                this.formulaEditor = cntr;

                // Создаем маркер.
                this.shape = new Shape();

                // Создаем кнопку.
                this.CreateControl();

                // Настраиваем шрифт кнопки
                if (string.IsNullOrEmpty(this.Text))
                {
                    // An empty caption falls back to the system default font.
                    this.Font = System.Drawing.SystemFonts.DefaultFont;
                }

                // Настройки маркера.
                this.shape.BackColor = System.Drawing.Color.MediumBlue;
                this.shape.ForeColor = System.Drawing.Color.MediumBlue;
                // The marker is 5 by 5. With the Rectangle type, its region is a 3 by 3 square at
                // (2,0) while State is false, or the full client area while State is true.
                this.shape.Size = new System.Drawing.Size(5, 5);
                this.shape.Type = Shape.ShapeType.Rectangle;
                this.previousColor = this.formulaEditor.ForeColor;

                // Деактивируем кнопку
                this.ActiveMode(false);

                // Скрываем кнопку
                this.Hide();

                // Определяем тип контрола
                if (this.formulaEditor is System.Windows.Forms.TextBox)
                {
                    // A TextBox counts as scrolling only when it has a vertical scroll bar. Each
                    // other recognised editor type sets the flag to true.
                    System.Windows.Forms.TextBox txtBox = (System.Windows.Forms.TextBox)this.formulaEditor;
                    if ((txtBox.ScrollBars == System.Windows.Forms.ScrollBars.Vertical) || (txtBox.ScrollBars == System.Windows.Forms.ScrollBars.Both))
                    {
                        isTextHaveScroll = true;
                    }
                    else
                    {
                        isTextHaveScroll = false;
                    }

                    this.controlType = enControlType.TextBox;
                }
                else if (this.formulaEditor is System.Windows.Forms.ComboBox)
                {
                    this.isTextHaveScroll = true;
                    this.controlType = enControlType.ComboBox;
                }
                else if (this.formulaEditor is BComboBase)
                {
                    this.isTextHaveScroll = true;
                    this.controlType = enControlType.BComboBase;
                }
                else if (this.formulaEditor is System.Windows.Forms.DateTimePicker)
                {
                    this.isTextHaveScroll = true;
                    this.controlType = enControlType.DateTimePicker;
                }
                else if (this.formulaEditor is BFilterDate)
                {
                    this.isTextHaveScroll = true;
                    this.controlType = enControlType.BFilterDate;
                    BFilterDate filterDate = (BFilterDate)this.formulaEditor;

                    // For this type, previousColor is taken from the BFilterDate.
                    if (filterDate != null)
                    {
                        this.previousColor = filterDate.ForeColor;
                    }
                }
                else if (this.formulaEditor is BSpinEdit)
                {
                    this.isTextHaveScroll = true;
                    // BSpinEdit is placed like a TextBox but keeps the scroll flag for hover
                    // testing.
                    this.controlType = enControlType.TextBox;
                }
                else
                {
                    // Unrecognised controls get no scroll allowance and no vertical offset.
                    this.isTextHaveScroll = false;
                    this.controlType = enControlType.Unknown;
                }

                // создаем границы (ширина клиентской области контрола)
                int rightBorder = this.formulaEditor.ClientSize.Width;

                switch (this.controlType)
                {
                    case enControlType.TextBox:
                        // For a TextBox, the marker top is half the border thickness: Height 24
                        // and client height 20 give 2. Other known types use 3 and move the right
                        // border left by the scroll bar width. Unknown keeps top 0 and the full
                        // client width.
                        buttonTop = (this.formulaEditor.Height - this.formulaEditor.ClientSize.Height) / 2;
                        break;
                    case enControlType.Unknown:
                        break;
                    default:
                        buttonTop = PictureMarginX;
                        rightBorder -= SystemInformation.VerticalScrollBarWidth;
                        break;
                }

                switch (this.controlType)
                {
                    case enControlType.TextBox:
                        if (this.formulaEditor.Height < this.Height + 2)
                        {
                            this.Left = this.formulaEditor.Size.Height - (this.formulaEditor.Size.Height - this.formulaEditor.ClientSize.Height) / 2;
                        }

                        break;
                    case enControlType.ComboBox:
                        this.Left = this.formulaEditor.Size.Height - 2;
                        // For a ComboBox, buttonAddLeft 2 makes the button's Y 1 instead of -1.
                        buttonAddLeft = 2;
                        break;

                    case enControlType.BFilterDate:
                        BFilterDate filterDate = (BFilterDate)this.formulaEditor;
                        this.Left = filterDate.ButtonLeft - 2;
                        break;
                    default:
                        this.Left = this.formulaEditor.Size.Height - (this.formulaEditor.Size.Height - this.formulaEditor.ClientSize.Height) / 2;
                        break;
                }

                // The marker goes into the editor first, placed 3 pixels in from the right border:
                // a TextBox with client width 196 puts it at X 188 (196 - 5 - 3).
                this.formulaEditor.Controls.Add(this.shape);
                // Anchor is cleared while the bounds are set and then set to Top and Right, so the
                // marker keeps its distance from the editor's right edge on later resizes.
                this.shape.Anchor = AnchorStyles.None;
                this.shape.SetBounds(rightBorder - this.shape.Width - PictureMarginX, buttonTop, this.shape.Width, this.shape.Height);
                this.shape.Anchor = AnchorStyles.Top | AnchorStyles.Right;
                this.shape.BringToFront();
                this.shape.Refresh();                
                // The button is added after the marker, as a square the size of its own height
                // placed against the right border.
                this.formulaEditor.Controls.Add(this);
                if (this.controlType == enControlType.BFilterDate)
                {
                    // BFilterDate places the button 2 pixels further left at Y 1. Other types use
                    // Y equal to buttonAddLeft minus 1.
                    this.SetBounds(rightBorder - this.Height - 2, 1, this.Height, this.Height);
                }
                else
                {
                    this.SetBounds(rightBorder - this.Height, buttonAddLeft - 1, this.Height, this.Height);                    
                }

                this.Anchor = AnchorStyles.Top | AnchorStyles.Right;
                this.BringToFront();                

                // Подписываемся на перемещение положения и движение мыши
                this.formulaEditor.LocationChanged += new EventHandler(this.FormulaButton_MouseMove);
                // Editor mouse moves show or hide the button, editor moves recheck the pointer,
                // and any move of the button hides it. DestroyHandle removes the two editor
                // subscriptions.
                this.formulaEditor.MouseMove += new System.Windows.Forms.MouseEventHandler(this.FormulaEditor_MouseMove);
                this.LocationChanged += new EventHandler(this.FormulaButton_MouseMove2);
            }
            catch (Exception)
            {
            }
        }
        #region IFormulaButton Members

        /// <summary>
        /// Корректировка размера кнопки.
        /// </summary>
        public void AdjustSize()
        {
        }

        /// <summary>
        /// Обновление маркера.
        /// </summary>
        public void RefreshMarker()
        {
            // Repaints only while the marker is shown; when it is hidden the call does nothing.
            if (this.shape.Visible)
            {
                this.shape.Refresh();
            }
        }
        #endregion

       /// <summary>
       /// Dispose.
       /// </summary>
       /// <param name="disposing">Is disposing?</param>
        protected override void Dispose( bool disposing )
        {
            // Managed cleanup happens only when disposing is true: the components container is
            // disposed, then the base control.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }

            }

            base.Dispose( disposing );
        }

        /// <summary>
        /// Initialize component.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
    }

    /// <summary>
    /// Shape.
    /// </summary>
    public class Shape : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Типы маркеров.
        /// </summary>
        public enum ShapeType
        {
            /// <summary>
            /// Прямоугольный маркер.
            /// </summary>
            Rectangle,

            /// <summary>
            /// Эллипсодальный маркер.
            /// </summary>
            Ellipse,

            /// <summary>
            /// Треугольный маркер.
            /// </summary>
            Triangle
        }

        /// <summary>
        /// Переменная, в которой хранится тип маркера.
        /// </summary>
        private ShapeType shapeType = ShapeType.Ellipse;

        /// <summary>
        /// Путь прорисовки.
        /// </summary>
        private System.Drawing.Drawing2D.GraphicsPath gp;

        /// <summary>
        /// Переменная, которая хранит, как должен выглядеть маркер, когда он неактивный.
        /// </summary>
        private Color colorFalse = Color.MediumBlue;

        /// <summary>
        /// Переменная, которая хранит, как должен выглядеть маркер, когда он активный.
        /// </summary>
        private Color colorTrue = Color.OrangeRed;

        /// <summary>
        /// Хранит состояние маркера (активен/не активен).
        /// </summary>
        private bool state;

        /// <summary>
        /// Initializes a new instance of the Shape class.
        /// </summary>
        public Shape()
        {
        }

        /// <summary>
        /// Свойство, которое отвечает за тип маркера.
        /// </summary>
        public ShapeType Type
        {
            get
            {
                return this.shapeType;
            }

            set
            {
                // Changing the type rebuilds the clip path and repaints.
                this.shapeType = value;
                this.CreateShape();
                this.Refresh();
            }
        }

        /// <summary>
        /// Свойство, которое отвечает за состояние маркера.
        /// </summary>
        public bool State
        {
            get
            {
                return this.state;
            }

            set
            {
                // State true paints with the ColorFalse value and false with the ColorTrue value;
                // the defaults are MediumBlue and OrangeRed. The region is then rebuilt for the
                // new state.
                this.state = value;

                if (this.state)
                {
                    this.ForeColor = this.colorFalse;
                    this.BackColor = this.colorFalse;
                }
                else
                {
                    this.ForeColor = this.colorTrue;
                    this.BackColor = this.colorTrue;
                }

                this.CreateShape();
                this.Refresh();
            }
        }

        /// <summary>
        /// Свойство, которое отвечает за цвет маркера, когда он активный.
        /// </summary>
        public Color ColorTrue
        {
            get
            {
                return this.colorTrue;
            }

            set
            {
                // Only stores the colour. It takes effect at the next State assignment.
                this.colorTrue = value;
            }
        }

        /// <summary>
        /// Свойство, которое отвечает за цвет маркера, когда он неактивный.
        /// </summary>
        public Color ColorFalse
        {
            get
            {
                return this.colorFalse;
            }

            set
            {
                // Only stores the colour. It takes effect at the next State assignment.
                this.colorFalse = value;
            }
        }

        /// <summary>
        /// Процедура, которая создает маркер.
        /// </summary>
        private void CreateShape()
        {
            // A new path is built on every call and becomes the control's Region, which clips both
            // drawing and mouse hits to it.
            this.gp = new GraphicsPath();
            Point p1, p2, p3;

            switch (this.shapeType)
            {
                case ShapeType.Rectangle:
                    // Rectangle and Ellipse both produce rectangles: a 3 by 3 square at (2,0)
                    // while State is false, and the whole client area while it is true.
                    if (!this.state)
                    {
                        this.gp.AddRectangle(new Rectangle(2, 0, 3, 3));
                    }
                    else
                    {
                        this.gp.AddRectangle(new Rectangle(this.ClientRectangle.X, this.ClientRectangle.Y, this.ClientRectangle.Width, this.ClientRectangle.Height));
                    }

                    break;
                case ShapeType.Ellipse:
                    if (!this.state)
                    {
                        this.gp.AddRectangle(new Rectangle(2, 0, 3, 3));
                    }
                    else
                    {
                        this.gp.AddRectangle(new Rectangle(this.ClientRectangle.X, this.ClientRectangle.Y, this.ClientRectangle.Width, this.ClientRectangle.Height));
                    }

                    break;
                case ShapeType.Triangle:
                    // Triangle ignores State and spans the control. For a 5 by 5 control the
                    // points are (2,0), (0,5) and (5,5), since Width/2 truncates.
                    p1 = new Point(this.Width / 2, 0);
                    p2 = new Point(0, this.Height);
                    p3 = new Point(this.Width, this.Height);
                    this.gp.AddPolygon(new Point[] { p1, p2, p3 });
                    break;
            }

            this.Region = new Region(this.gp);
        }

        /// <summary>
        /// Корректируем вид маркера на случай, если размер объекта изменился.
        /// </summary>
        /// <param name="e">Event args</param>
        protected override void OnResize(EventArgs e)
        {
            // The region depends on the client size for the true state and for the triangle, so it
            // is rebuilt on every resize.
            base.OnResize(e);
            this.CreateShape();
            this.Refresh();
        }

        /// <summary>
        /// Отвечает за рисование маркера.
        /// </summary>
        /// <param name="e">Event args</param>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            // Until CreateShape has run, the path is null and only the base painting happens.
            // Otherwise the path is filled with BackColor and outlined with a 1-pixel ForeColor
            // pen.
            if (this.gp != null)
            {
                e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
                e.Graphics.FillPath(new System.Drawing.SolidBrush(this.BackColor), this.gp);
                e.Graphics.DrawPath(new System.Drawing.Pen(this.ForeColor, (float)1), this.gp);
            }
        }
    }
}
