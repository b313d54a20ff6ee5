/*
 * Keeps a queue that always holds exactly depth samples, together with their mean. Each Value set
 * enqueues one sample, drops the oldest and re-sums the whole queue. IsVirgin stays true until the
 * first Value set or Set call.
 */
using System.Collections;

namespace RCSpectrAn
{
    class MovingAverage
    {

		private Queue history;
		int depth;
		float currentAverage;
		bool isVirgin;

		public float Value {
			set {
				history.Enqueue(value);
				history.Dequeue();
				currentAverage = 0;
				foreach (float val in history) {
					currentAverage += val;
				}

				// The sum is divided by depth rather than by the number of samples received, so
				// seeded entries count. With depth 4 seeded with 0, one sample of 8 gives an
				// average of 2.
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

			for (int count = 0; count < _depth; count++) {
				history.Enqueue(_initial_value);
			}

			currentAverage = _initial_value;
			isVirgin = true;
		}

		/// <summary>
		/// currentAverage keeps its default of 0 here, which matches the all-zero history.
		/// </summary>
		public MovingAverage(int _depth) {
			depth = _depth;
			history = new Queue();

			for (int count = 0; count < _depth; count++) {
				history.Enqueue(0.0f);
			}

			isVirgin = true;
		}

		/// <summary>
		/// Set refills the whole history, so the average jumps straight to _value instead of
		/// converging toward it.
		/// </summary>
		public void Set(float _value) {
			history.Clear();
			for (int i = 0; i < depth; i++) {
				history.Enqueue(_value);
			}

			currentAverage = _value;
			isVirgin = false;
		}
    }
}
