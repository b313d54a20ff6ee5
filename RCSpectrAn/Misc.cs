/*
 * Holds static state shared across the application: connection and module data objects,
 * thread-control flags, a message queue, averaging depths, the power range, an array of
 * MovingAverage objects and the configuration memory. ScanLimit1 and ScanLimit2 take the two ends
 * of a scan range in either order. Each write to them pushes their minimum and maximum through
 * ScanLimitLow and ScanLimitHigh, which clamp to valid channel indices.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using Galnetia;

namespace RCSpectrAn 
{
    class Misc
    {

		public static bool isConnected  = false;

		public static bool scanLimitDrag   = false;
		public static bool scanLimitEnable = false;

		private static int scanLimitLow = 0, scanLimitHigh = 0;

		public static float powerMin =  0, powerMax = 0;

		public static int averagingDepth			= 10;
		public static int currentAveragingDepth	= 1;

		public static ModuleData moduleData = new ModuleData();

		public static Connection connection = new Connection();

		public static bool flagConfigurationCaptured		= false;
		public static bool flagFinishAllThreads			= false;
		public static bool flagRSSIThreadWait				= false;

		public static Queue messageQueue = new Queue();

		/// <summary>
		/// Clamps to 0..NumberOfChannels-1 and raises scanLimitHigh when needed, so low never
		/// exceeds high. With 69 channels, 80 becomes 68. With zero channels the upper clamp runs
		/// last, so the result is -1.
		/// </summary>
		public static int ScanLimitLow {
			set {
				if (value < 0) {
					value = 0;
				}

				if (value > moduleData.NumberOfChannels - 1) {
					value = moduleData.NumberOfChannels - 1;
				}

				if (value > scanLimitHigh) {
					scanLimitHigh = value;
				}

				scanLimitLow = value;
			}

			get {
				return scanLimitLow;
			}
		}
		
		public static int ScanLimitHigh {
			set {
				if (value < 0) {
					value = 0;
				}

				if (value > moduleData.NumberOfChannels - 1) {
					value = moduleData.NumberOfChannels - 1;
				}

				if (value < scanLimitLow) {
					scanLimitLow = value;
				}

				scanLimitHigh = value;
			}

			get {
				return scanLimitHigh;
			}
		}

		private static int scanLimit1, scanLimit2;

		public static int ScanLimit1 {
			set {
				scanLimit1 = value;
				// Low is set before high. With scanLimit2 at 25, setting ScanLimit1 to 30 first
				// sets low to 25, which lifts high to 25, and then high becomes 30.
				ScanLimitLow = Math.Min(scanLimit1, scanLimit2);
				ScanLimitHigh = Math.Max(scanLimit1, scanLimit2);
			}

			get {
				return scanLimit1;
			}
		}

		public static int ScanLimit2 {
			set {
				scanLimit2 = value;
				ScanLimitLow = Math.Min(scanLimit1, scanLimit2);
				ScanLimitHigh = Math.Max(scanLimit1, scanLimit2);
			}

			get {
				return scanLimit2;
			}
		}


		public static MovingAverage[] powerAverages;

		private Misc() {
		}

		public static ConfigurationMemory configMemory;
    }
}
