/*
 * Holds a two-value fan schedule, FanStart and FanMax, and raises ParameterChanged when either
 * value actually changes. The setters raise one event per changed value. Copy takes both values
 * from another schedule and raises at most one event. Subscribers are added and removed with a
 * lock-free compare-and-swap loop, and the event is raised from a local copy of the delegate.
 */
using System;

namespace FeatureActiveCooling
{
	public class ActiveCoolingTempSchedule
	{
		private int _fanStart;
		private int _fanMax;
		private EventHandler _parameterChanged;
		public event EventHandler ParameterChanged
		{
			add
			{
				EventHandler eventHandler = this._parameterChanged;
				EventHandler eventHandler2;
				do
				{
					eventHandler2 = eventHandler;
					EventHandler value2 = (EventHandler)Delegate.Combine(eventHandler2, value);
					// If another thread replaced the delegate after it was read, the exchange
					// fails and the loop retries with the newer list.
					eventHandler = System.Threading.Interlocked.CompareExchange<EventHandler>(ref this._parameterChanged, value2, eventHandler2);
				}
				while (eventHandler != eventHandler2);
			}
			remove
			{
				EventHandler eventHandler = this._parameterChanged;
				EventHandler eventHandler2;
				do
				{
					eventHandler2 = eventHandler;
					EventHandler value2 = (EventHandler)Delegate.Remove(eventHandler2, value);
					eventHandler = System.Threading.Interlocked.CompareExchange<EventHandler>(ref this._parameterChanged, value2, eventHandler2);
				}
				while (eventHandler != eventHandler2);
			}
		}
		public int FanStart
		{
			get
			{
				return this._fanStart;
			}
			set
			{
				// Assigning the value already held does nothing, so no event fires.
				if (this._fanStart != value)
				{
					this._fanStart = value;
					this.OnParameterChanged();
				}
			}
		}
		public int FanMax
		{
			get
			{
				return this._fanMax;
			}
			set
			{
				if (this._fanMax != value)
				{
					this._fanMax = value;
					this.OnParameterChanged();
				}
			}
		}
		public void Copy(ActiveCoolingTempSchedule schedule)
		{
			// Copy writes the fields directly rather than through the setters, so changing both
			// values cannot raise two events; a null schedule throws here.
			bool flag = (byte)ConstantTable.nb(0) != 0;
			if (this._fanStart != schedule.FanStart)
			{
				flag = ((byte)ConstantTable.nb(2) != 0);
				this._fanStart = schedule.FanStart;
			}
			if (this._fanMax != schedule.FanMax)
			{
				flag = ((byte)ConstantTable.nb(2) != 0);
				this._fanMax = schedule.FanMax;
			}
			if (flag)
			{
				this.OnParameterChanged();
			}
		}
		private void OnParameterChanged()
		{
			// Reading into a local means a handler removed on another thread after the null check
			// cannot cause a null invocation.
			EventHandler eventHandler = this._parameterChanged;
			if (eventHandler != null)
			{
				eventHandler(this, new EventArgs());
			}
		}
	}
}
