/*
 * Feeds a ViewPager with article slides that seem to loop without end. The pager is told there are
 * 5000 pages, and each page index is folded onto the real article list by remainder.
 * InstantiateItem inflates a slide, loads its thumbnail with Glide, sets the title, and wires a
 * tap to open the article and a long press to show its bottom sheet. The returned view doubles as
 * the page key that IsViewFromObject compares and DestroyItem removes. CarouselItemClickListner
 * offers the same two actions as a Java listener object.
 */
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Graphics;
using Android.Renderscripts;
using Android.Support.V4.App;
using Android.Support.V4.Content;
using Android.Support.V7.App;
using Android.Views;
using Android.Widget;
using AmulyaKhare.TextDrawableLib;
using Com.Bumptech.Glide;
using Newtonsoft.Json;
using Xamarin.Essentials;
using static Android.Views.View;

namespace PelmeTia
{
    public class CarouselAdapter : Android.Support.V4.View.PagerAdapter
    {
        /// <summary>
        /// Real articles, indexed by model position; pager positions reach this list only through
        /// mapPagerPositionToModelPosition.
        /// </summary>
        private List<Article> list;
        private AppCompatActivity context;
        private LayoutInflater layoutInflater;
        Typeface tf;
        /// <summary>
        /// Shared placeholder and error image for every slide, built once in the constructor rather
        /// than per page.
        /// </summary>
        Android.Graphics.Drawables.Drawable drawable;

        public CarouselAdapter(ListArticle list, AppCompatActivity context)
        {
            this.list = list;
            this.context = context;
            layoutInflater = LayoutInflater.From(context);
            tf = Typeface.CreateFromAsset(Android.App.Application.Context.Assets, "fonts/AlegreyaSansMedium.ttf");
            // Draws the company initial on a grey rectangle with font size 50 and border 10, so
            // slides show a neutral tile while Glide loads or when loading fails.
            drawable = TextDrawable.InvokeBuilder().BeginConfig().FontSize(50).WithBorder(10).EndConfig().BuildRect(context.Resources.GetString(Resource.String.company_initial), new Android.Graphics.Color(ContextCompat.GetColor(context, Resource.Color.materialgrey_300)));
        }

        public override Java.Lang.Object InstantiateItem(ViewGroup container, int position)
        {
            View view = layoutInflater.Inflate(Resource.Layout.item_slider, container, false);

            ImageView thumbnailHolder = view.FindViewById<ImageView>(Resource.Id.image_header);
            TextView textView = view.FindViewById<TextView>(Resource.Id.textView12);

            // Pager positions run 0..4999, so they are folded into the real list first; with 7
            // articles, pager position 2500 maps to article 1.
            var modelPosition = mapPagerPositionToModelPosition(position);
            context.RunOnUiThread(() => {
                Glide.With(context).Load(ImageUrlOptimizer.OptimizedUrlForArticle(list[modelPosition].thumbnail, "small-wide"))
                .Apply(new Com.Bumptech.Glide.Request.RequestOptions().Placeholder(drawable).Error(drawable)).Thumbnail(0.3f).Into(thumbnailHolder);
            });
            // Sets the medium Alegreya face that the constructor loaded once, rather than loading
            // the font per slide.
            textView.SetTypeface(tf, TypefaceStyle.Normal);
            textView.Text = list[modelPosition].title;
            var mylistener = new CarouselItemClickListner(context, thumbnailHolder, list[modelPosition]);
            // The handler reads list[modelPosition] when the tap happens, not when the page is
            // built, so after RemoveItem it gets whatever article then sits at that index.
            thumbnailHolder.Click += (s, e) =>
            {
                string articleJson = JsonConvert.SerializeObject(list[modelPosition]);
                LaunchArticle.OpenArticleView(articleJson, context);
            };
            
             // A long press shows the article's bottom sheet through the activity's support
             // fragment manager.
             thumbnailHolder.LongClick += (s, e) =>
            {
                LaunchArticle.ShowArticleBottomSheet(list[modelPosition] , context.SupportFragmentManager);
            };

            // PagerAdapter expects InstantiateItem to attach the page to the container itself; the
            // view is added here and detached again in DestroyItem.
            context.RunOnUiThread(() =>
            {
                 container.AddView(view);
            });

            // The view itself is returned as the page key, which is why IsViewFromObject can
            // compare it directly with the view.
            return view;
        }

        public override int Count
        {
            get
            {
                // The pager sees 5000 pages as long as there is at least one article; an empty
                // list reports 0, so no page is built and the remainder by RealCount never divides
                // by zero.
                return RealCount == 0 ? 0 : 5000;
            }
        }
        
        public int RealCount
        {
            get
            {
                return list.Count;
            }
        }

        /// <summary>
        /// Starting at the middle page lets the user swipe both ways before reaching an end; with
        /// Count at 5000 this is page 2500.
        /// </summary>
        public int InitPosition
        {
            get
            {
                return Count / 2;
            }
        }
        private int mapPagerPositionToModelPosition(int pagerPosition)
        {
            // Plain remainder: with RealCount 7, pager positions 0, 7 and 2506 all map to article
            // 0.
            return pagerPosition % RealCount;
        }

        public override bool IsViewFromObject(View view, Java.Lang.Object @object)
        {
            // Works because InstantiateItem returns the inflated view as its key object.
            return view.Equals(@object);
        }

        public override void DestroyItem(ViewGroup container, int position, Java.Lang.Object @object)
        {
            context.RunOnUiThread(() =>
            {
                  // The key object is the view added in InstantiateItem, so it is cast back and
                  // detached from the container.
                  container.RemoveView((View)@object);
            });
        }

        /// <summary>
        /// Removes by model index, not pager index, then NotifyDataSetChanged redraws; Count stays
        /// 5000 until the last article is gone.
        /// </summary>
        public void RemoveItem(int Position)
        {
            list.Remove(list[Position]);
            NotifyDataSetChanged();
        }

    }

    

    /// <summary>
    /// Java listener object for a carousel item; it keeps the article it was built with rather than
    /// an index.
    /// </summary>
    public class CarouselItemClickListner : Java.Lang.Object, IOnClickListener, IOnLongClickListener
    {

        AppCompatActivity activity;
        ImageView holder;
        Article article;

        public CarouselItemClickListner(AppCompatActivity activity, ImageView myholder, Article article)
        {
            this.activity = activity;
            holder = myholder;
            this.article = article;
        }

        public void OnClick(View v)
        {
            string articleJson  = JsonConvert.SerializeObject(article);
            // The article goes to the viewer as a JSON string.
            LaunchArticle.OpenArticleView(articleJson,activity);

           
        }

        public bool OnLongClick(View v)
        {
            LaunchArticle.ShowArticleBottomSheet(article, activity.SupportFragmentManager);
            // Returning true consumes the long press, so Android does not also fire a click for
            // it.
            return true;
        }
    }
}
