/*
 * Stands in for the Java library view com.drarorio.smilerating.SmileRating: it keeps the selected
 * smiley, the smiley names, colours, typeface and the indicator and show-line flags; a tap (told
 * from a drag by its ClickAnalyser) selects the smiley under the finger and calls the listeners
 * with the reselected flag. Reached through the stand-in JNI by Java method names; its size on
 * screen is its managed peer's.
 */
using System;
using System.Linq;
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace com.drarorio.smilerating
{
    public class SmileRating : BaseRating
    {
        static readonly string[] NameKeys = { "terrible", "bad", "okay", "good", "great" };

        readonly string[] names;
        readonly ClickAnalyser clickAnalyser;
        int selectedSmile = NONE;
        bool indicator;
        bool showLine = true;
        Typeface typeface;
        int normalColor = unchecked((int)0xFFF2DD4F);
        int drawingColor = unchecked((int)0xFF353431);
        int angryColor = unchecked((int)0xFFF29A68);
        int textSelectedColor = unchecked((int)0xFF000000);
        int textNonSelectedColor = unchecked((int)0xFF828282);
        int placeholderSmileColor = unchecked((int)0xFFFFFFFF);
        int placeholderBackgroundColor = unchecked((int)0xFFE6E8ED);
        object smileySelectionListener;
        object ratingSelectedListener;

        public SmileRating(Context context) : this(context, null)
        {
        }

        public SmileRating(Context context, IAttributeSet attrs) : this(context, attrs, 0)
        {
        }

        public SmileRating(Context context, IAttributeSet attrs, int defStyleAttr) : base(context)
        {
            names = NameKeys.Select(k => getString("smile_rating_" + k) ?? char.ToUpper(k[0]) + k.Substring(1)).ToArray();
            clickAnalyser = new ClickAnalyser(getDensity());
        }

        public int getSelectedSmile() => selectedSmile;

        public void setSelectedSmile(int smile) => setSelectedSmile(smile, false);

        /// <summary>
        /// The animate flag is ignored in this stub, so the selection just changes. The library
        /// view animates the move to the new smiley when animate is true.
        /// </summary>
        public void setSelectedSmile(int smile, bool animate) => selectedSmile = smile;

        public int getRating() => selectedSmile + 1;

        public string getSmileName(int smile) => names[smile];

        public void setNameForSmile(int smile, string title) => names[smile] = title;

        public void setNameForSmile(int smile, int stringRes) => names[smile] = getString(stringRes);

        public bool isIndicator() => indicator;

        public void setIndicator(bool isIndicator) => indicator = isIndicator;

        public bool isShowingLine() => showLine;

        public void setShowLine(bool showLine) => this.showLine = showLine;

        public void setTypeface(Typeface typeface) => this.typeface = typeface;

        public void setNormalColor(int color) => normalColor = color;

        public void setDrawingColor(int color) => drawingColor = color;

        public void setAngryColor(int color) => angryColor = color;

        public void setTextSelectedColor(int color) => textSelectedColor = color;

        public void setTextNonSelectedColor(int color) => textNonSelectedColor = color;

        public void setPlaceHolderSmileColor(int color) => placeholderSmileColor = color;

        public void setPlaceholderBackgroundColor(int color) => placeholderBackgroundColor = color;

        public void setOnSmileySelectionListener(object listener) => smileySelectionListener = listener;

        public void setOnRatingSelectedListener(object listener) => ratingSelectedListener = listener;

        /// <summary>Down starts a gesture, move follows it, up ends it: a tap selects the smiley under the finger.</summary>
        public bool onTouchEvent(MotionEvent e)
        {
            if (indicator)
                return false;
            switch (e.Action)
            {
                case MotionEventActions.Down:
                    clickAnalyser.start(e.GetX(), e.GetY());
                    break;
                case MotionEventActions.Move:
                    clickAnalyser.move(e.GetX(), e.GetY());
                    break;
                case MotionEventActions.Up:
                    if (clickAnalyser.stop(e.GetX(), e.GetY()))
                        onClick(e.GetX());
                    break;
            }
            return true;
        }

        void onClick(float x)
        {
            var width = JNIEnv.PeerOf(this) is View view ? view.Width : 0;
            if (width <= 0)
                return;
            var smiley = Math.Clamp((int)(x * 5 / width), TERRIBLE, GREAT);
            var reselected = smiley == selectedSmile;
            selectedSmile = smiley;
            if (smileySelectionListener != null)
                JNIEnv.Call(smileySelectionListener, "onSmileySelected", "(IZ)V", smiley, reselected);
            if (ratingSelectedListener != null)
                JNIEnv.Call(ratingSelectedListener, "onRatingSelected", "(IZ)V", getRating(), reselected);
        }

        /// <summary>What the view draws, as text.</summary>
        public override string ToString() =>
            $"SmileRating selected={selectedSmile} rating={getRating()} names={string.Join("/", names)} indicator={indicator} showLine={showLine} " +
            $"typeface={typeface} colors normal={normalColor:X8} drawing={drawingColor:X8} angry={angryColor:X8} textSelected={textSelectedColor:X8} " +
            $"textNonSelected={textNonSelectedColor:X8} placeholderSmile={placeholderSmileColor:X8} placeholderBackground={placeholderBackgroundColor:X8}";

        /// <summary>Tells a tap from a drag: a gesture that strays past a density-scaled distance is a drag.</summary>
        public class ClickAnalyser
        {
            const float MaxClickDistanceDp = 20;

            readonly float maxDistance;
            float startX, startY;
            bool moved;

            public ClickAnalyser(float density)
            {
                maxDistance = MaxClickDistanceDp * density;
            }

            public static object newInstance(float density) => new ClickAnalyser(density);

            public void start(float x, float y)
            {
                startX = x;
                startY = y;
                moved = false;
            }

            public void move(float x, float y)
            {
                if (MathF.Sqrt((x - startX) * (x - startX) + (y - startY) * (y - startY)) > maxDistance)
                    moved = true;
            }

            /// <summary>Ends the gesture; true when it was a tap.</summary>
            public bool stop(float x, float y)
            {
                move(x, y);
                return !moved;
            }

            public bool isMoved() => moved;
        }
    }
}
