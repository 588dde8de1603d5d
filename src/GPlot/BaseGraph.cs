using System;
using System.Drawing;
using System.Windows.Forms;

namespace GPlot
{
    /// <summary>
    /// Owns penCurrent, fontCurrent and fontTitle, which Dispose releases.
    /// </summary>
    public abstract class BaseGraph : IDisposable
    {
        /// <summary>
        /// Static, so a change applies to every graph instance.
        /// </summary>
        public static int graphMarginTop = 50;
        public static int graphMarginLeft = 20;
        public static int graphMarginRight = 20;
        public static int graphMarginBottom = 20;

        /// <summary>
        /// Позицията на текущата рисуваща точка по Х-координатата
        /// </summary>
        public double graphicX;

        /// <summary>
        /// Позицията на текущата рисуваща точка по Y-координатата
        /// </summary>
        public double graphicY;

        /// <summary>
        /// Последното изградено перо
        /// </summary>
        public Pen penCurrent;

        /// <summary>
        /// Последно изгради фонт
        /// </summary>
        public Font fontCurrent;

        /// <summary>
        /// Фонт за заглавието
        /// </summary>
        public Font fontTitle;

        public Form graphForm;

        /// <summary>
        /// Дефолтен конструктор
        /// </summary>
        public BaseGraph()
        {
            penCurrent = new Pen(Color.Red);

            // Font keeps what it needs from the family, so the family can be disposed once the
            // font is built.
            FontFamily family = new FontFamily("Arial"); 
            fontCurrent = new Font(family, 7.5F);
            family.Dispose();

            family = new FontFamily("Arial");
            fontTitle = new Font(family, 8.5F, System.Drawing.FontStyle.Bold);
            family.Dispose();
        }


        /// <summary>
        /// Основен метод за изчертаване на графиките
        /// </summary>
        /// <param name="g">Графичния контекст</param>
        /// <param name="graphClientArea">Данни за мястото, в което ще бъде изчертана графиката</param>
        /// <param name="graphData">Данни за графиката</param>
        public abstract void DrawGraphic(Graphics g, Rectangle graphClientArea,
            GraphData graphData);

        /// <summary>
        /// Местим позицията за рисуване
        /// </summary>
        /// <param name="x">Новата Х-координата</param>
        /// <param name="y">Новата Y-координата</param>
        public void MoveTo(double x, double y)
        {
            this.graphicX = x;
            this.graphicY = y;
        }

        /// <summary>
        /// Добавя точка от крива
        /// </summary>
        /// <param name="g">Графичния контекст</param>
        /// <param name="x">Х-координата на крайната точка</param>
        /// <param name="y">Y-координата на крайната точка</param>
        /// <param name="penLine">Описание за перото, с която ще се рисува</param>
        public void LineTo(Graphics g, double x, double y, Pen penLine)
        {
            //Изчертаване на линия от текущата точка до крайната точка
            PointF p1 = new PointF((float)(this.graphicX), (float)(this.graphicY));
            // The ending point becomes the new current position, so repeated calls draw a
            // connected polyline.
            PointF p2 = new PointF((float)x, (float)y);

            g.DrawLine(penLine, p1, p2);

            this.graphicX = x;
            this.graphicY = y;
        }

        /// <summary>
        /// Изчертава линия между две точки
        /// </summary>
        /// <param name="g">Графичния контекст</param>
        /// <param name="ptInit">Описание на изходната точка</param>
        /// <param name="ptFin">Описание на крайната точка</param>
        /// <param name="penLine">Описание за перото, с която ще се рисува</param>
        public void DrawLineF(Graphics g, PointF ptInit, PointF ptFin, Pen penLine)
        {
            g.DrawLine(penLine, ptInit, ptFin);
        }

        /// <summary>
        /// Рисува низ на текущата позиция
        /// </summary>
        /// <param name="g">Графичния контекст</param>
        /// <param name="msg">Низът за изчертаване - в някои случаи може и числа за координатите</param>
        public void DrawString(Graphics g, String msg, SolidBrush brText, Font font)
        {
            g.DrawString(msg, font, brText,
                (float)graphicX, (float)graphicY);
        }

        /// <summary>
        /// Рисува низ на текущата позиция
        /// </summary>
        /// <param name="g">Графичния контекст</param>
        /// <param name="msg">Низът за изчертаване - в някои случаи може и числа за координатите</param>
        public void DrawString(Graphics g, String msg, SolidBrush brText)
        {
            g.DrawString(msg, fontCurrent, brText,
                (float)graphicX, (float)graphicY);
        }

        /// <summary>
        /// Рисува вертикален низ на текущата позиция
        /// </summary>
        /// <param name="g">Графичния контекст</param>
        /// <param name="msg">Низът за изчертаване - в някои случаи може и числа за координатите</param>
        public void DrawStringVertical(Graphics g, String msg, SolidBrush brText,
            Font font)
        {
            System.Drawing.Drawing2D.GraphicsState gs = null; 
            // The translate and rotate below alter the shared Graphics; saving lets Restore undo
            // them for later drawing.
            gs = g.Save();			//Save the current Graphics state

            //За да получим размерите за метнат текст проверяваме какви 
            //са размерите му за текущия фонт и граф
            SizeF szMesure = g.MeasureString(msg, font);

            //Set the vertical position to correct display
            g.TranslateTransform(0, (float)(this.graphicY + szMesure.Width/2));

            //Rotate around that point - 270 degrees (90 to down)
            g.RotateTransform(270);

            //Draw the string along the rotated coordinate system
            g.DrawString(msg, font, brText, 0, (float)(this.graphicX));

            // Must run even on the path that draws; skipping it would leave later output rotated.
            g.Restore(gs);		//Return the co-ordinates to normal
        }

        /// <summary>
        /// Рисува string, който се подравнява към дясната граница
        /// </summary>
        /// <param name="g">Графичния контекст</param>
        /// <param name="msg">Низът за изчертаване - в някои случаи може и числа за координатите</param>
        public void DrawStringRight(Graphics g, String msg, SolidBrush brText, Font font)
        {
            //Изчисляваме дължината на низа и изписваме 
            SizeF szMesure = g.MeasureString(msg, font);
            g.DrawString(msg, font, brText, (float)(this.graphicX - szMesure.Width), (float)graphicY);
        }

        /// <summary>
        /// Връща размерите за нарисуван низ
        /// </summary>
        /// <param name="g">Графичния контекст</param>
        /// <param name="msg">Низът за изчертаване - в някои случаи може и числа за координатите</param>
        public SizeF MeasureString(Graphics g, String msg, Font font)
        {
            return g.MeasureString(msg, font);
        }



        /// <summary>Освобождава ресурсите</summary>
        protected virtual void Dispose(bool isDisposing)
        {
            // Managed resources are released only on explicit Dispose; a finalizer path would not
            // touch them.
            if (isDisposing)
            {
                if (penCurrent != null)
                    penCurrent.Dispose();
                if (fontCurrent != null)
                    fontCurrent.Dispose();
                if (fontTitle != null)
                    fontTitle.Dispose();
            }
        }

        /// <summary>
        /// Освобождава ресурсите
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            // No finalizer is declared in this class, so this only affects derived classes that
            // add one.
            GC.SuppressFinalize(this);
        }
    }
}
