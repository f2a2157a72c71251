// Stand-in for Android's Android.Views: views, touch events, the gesture detector and
// context menus.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Graphics;

namespace Android.Views
{
	public class View
	{
		IOnTouchListener touchListener;

		public View(Context context)
		{
			Context = context;
			Enabled = true;
		}

		public event EventHandler Click;

		public Context Context { get; private set; }
		public int Id { get; set; }
		public bool Enabled { get; set; }
		public Color BackgroundColor { get; private set; }

		public void SetBackgroundColor(Color color)
		{
			BackgroundColor = color;
		}

		public void SetOnTouchListener(IOnTouchListener listener)
		{
			touchListener = listener;
		}

		/// <summary>
		/// A tap: a disabled view ignores it.
		/// </summary>
		public bool PerformClick()
		{
			if (!Enabled) {
				return false;
			}
			if (Click != null) {
				Click(this, EventArgs.Empty);
			}
			return true;
		}

		/// <summary>
		/// The touch listener sees the event first; when it doesn't take it, the activity does.
		/// </summary>
		public bool DispatchTouchEvent(MotionEvent e)
		{
			if (touchListener != null && touchListener.OnTouch(this, e)) {
				return true;
			}
			// An event the listener doesn't take goes straight to the activity's OnTouchEvent,
			// unlike Android, where the view's own OnTouchEvent and its parents come first.
			return ((Activity) Context).OnTouchEvent(e);
		}

		public T FindViewById<T>(int id) where T : View
		{
			return Descendants().FirstOrDefault(v => v.Id == id) as T;
		}

		internal virtual IEnumerable<View> Descendants()
		{
			yield return this;
		}

		public interface IOnTouchListener
		{
			bool OnTouch(View v, MotionEvent e);
		}
	}

	public class ViewGroup : View
	{
		readonly List<View> children = new List<View>();

		public ViewGroup(Context context) : base(context)
		{
		}

		public int ChildCount {
			get { return children.Count; }
		}

		public View GetChildAt(int index)
		{
			return children[index];
		}

		public void AddView(View child)
		{
			children.Add(child);
		}

		public void RemoveAllViews()
		{
			children.Clear();
		}

		internal override IEnumerable<View> Descendants()
		{
			return base.Descendants().Concat(children.SelectMany(c => c.Descendants()));
		}
	}

	public enum MotionEventActions
	{
		Down = 0,
		Up = 1
	}

	public class MotionEvent
	{
		float x, y;

		public MotionEventActions Action { get; private set; }
		public long EventTime { get; private set; }

		public static MotionEvent Obtain(long downTime, long eventTime, MotionEventActions action, float x, float y, int metaState)
		{
			return new MotionEvent { EventTime = eventTime, Action = action, x = x, y = y };
		}

		public float GetX()
		{
			return x;
		}

		public float GetY()
		{
			return y;
		}
	}

	/// <summary>
	/// Told a down and an up event, calls OnDown and, when the finger moved faster than the
	/// minimum fling velocity, OnFling with the velocities in pixels per second.
	/// </summary>
	public class GestureDetector
	{
		/// <summary>
		/// A fixed 50 pixels per second, unlike Android's GestureDetector, which takes its minimum
		/// from the device's ViewConfiguration.
		/// </summary>
		const float MinimumFlingVelocity = 50;

		readonly IOnGestureListener listener;
		MotionEvent down;

		public GestureDetector(IOnGestureListener listener)
		{
			this.listener = listener;
		}

		public bool OnTouchEvent(MotionEvent e)
		{
			if (e.Action == MotionEventActions.Down) {
				down = e;
				return listener.OnDown(e);
			}
			if (down == null) {
				return false;
			}
			float seconds = (e.EventTime - down.EventTime) / 1000f;
			float velocityX = (e.GetX() - down.GetX()) / seconds;
			float velocityY = (e.GetY() - down.GetY()) / seconds;
			if (Math.Abs(velocityX) > MinimumFlingVelocity || Math.Abs(velocityY) > MinimumFlingVelocity) {
				return listener.OnFling(down, e, velocityX, velocityY);
			}
			return false;
		}

		public interface IOnGestureListener
		{
			bool OnDown(MotionEvent e);
			bool OnFling(MotionEvent e1, MotionEvent e2, float velocityX, float velocityY);
		}
	}

	public interface IMenuItem
	{
	}

	public interface IContextMenu
	{
		IMenuItem Add(string title);
	}

	public interface IContextMenuContextMenuInfo
	{
	}

	public class ContextMenu : IContextMenu
	{
		public readonly List<IMenuItem> Items = new List<IMenuItem>();

		public IMenuItem Add(string title)
		{
			var item = new MenuItem { title = title };
			Items.Add(item);
			return item;
		}

		class MenuItem : IMenuItem
		{
			internal string title;

			public override string ToString()
			{
				return title;
			}
		}
	}
}
