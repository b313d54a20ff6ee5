using System.Collections;

namespace RCSpectrAn
{
    /// <summary>
    /// Fixed-length window of float samples. The average always divides by depth, because the queue
    /// is pre-filled with depth samples.
    /// </summary>
    class MovingAverage
    {

		private Queue history;
		int depth;
		float currentAverage;
		bool isVirgin;

		public float Value {
			set {
				// Enqueue before dequeue keeps the length at depth. With a depth of 0, the Dequeue
				// removes the value just added, and the divide by 0 then yields NaN or infinity.
				history.Enqueue(value);
				history.Dequeue();
				currentAverage = 0;
				IEnumerator enumerator = history.GetEnumerator();

				if (enumerator.MoveNext()) {
					do {
						float val = (float)enumerator.Current;
						currentAverage += val;
					} while (enumerator.MoveNext());
				}

				currentAverage /= depth;
				isVirgin = false;
			}

			get {
				return currentAverage;
			}
		}

		public bool IsVirgin {
			get {
				return isVirgin;
			}
		}

		public MovingAverage(int _depth, float _initial_value) {
			depth = _depth;
			history = new Queue();

			if (0 < _depth) {
				int count = _depth;
				do {
					history.Enqueue(_initial_value);
				} while (--count != 0);
			}

			currentAverage = _initial_value;
			isVirgin = true;
		}

		public MovingAverage(int _depth) {
			depth = _depth;
			history = new Queue();

			if (0 < _depth) {
				int count = _depth;
				do {
					history.Enqueue(0.0f);
				} while (--count != 0);
			}

			// currentAverage is left at its default of 0 here, which matches the zero-filled
			// history.
			isVirgin = true;
		}

		/// <summary>
		/// Fills the whole window with one value, so the average jumps straight to it.
		/// </summary>
		public void Set(float _value) {
			history.Clear();
			int i = 0;

			if (0 < depth) {
				do {
					history.Enqueue(_value);
					i++;
				} while (i < depth);
			}

			currentAverage = _value;
			isVirgin = false;
		}
    }
}
