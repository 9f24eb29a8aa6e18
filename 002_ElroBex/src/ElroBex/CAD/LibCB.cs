/*
 * Declares entry points in libcb.dll with matching value structs, and times a managed 2D vector
 * loop. Test runs V2TestManaged for 100,000,000 iterations under a Stopwatch and writes the
 * elapsed milliseconds and result to the application log through ThisApplication.AddLogMessage.
 * The native structs hold only doubles, so their field order is their memory layout when they
 * cross the P/Invoke boundary by value.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using ElroBex.Geom;
using System.Diagnostics;

namespace ElroBex.CAD
{
	public class LibCB
	{
		/// <summary>
		/// Two doubles laid out in order, passed and returned by value through V2Add.
		/// </summary>
		[Serializable]
		private struct Vector2Native
		{
			public double X;

			public double Y;
		}

		[Serializable]
		private struct Matrix2x2Native
		{
			public double M11;

			public double M12;

			public double M21;

			public double M22;
		}

		[Serializable]
		private struct Vector3Native
		{
			public double X;

			public double Y;

			public double Z;
		}

		/// <summary>
		/// Adds two doubles natively; each DllImport here loads libcb.dll on first call, and fails
		/// if the library is absent.
		/// </summary>
		[DllImport("libcb.dll", EntryPoint = "CBAdd")]
		private static extern double NativeAdd(double p0, double p1);

		[DllImport("libcb.dll", EntryPoint = "V2Add")]
		private static extern Vector2Native Vector2Add(Vector2Native p0, Vector2Native p1);

		[DllImport("libcb.dll", EntryPoint = "V2Test")]
		private static extern double Vector2Test(int p0);

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static double V2TestManaged(int repeat)
		{
			double num = 0.0;
			// Each pass takes the dot product of (i, 0) and (0, 1) and adds it to num.
			for (int i = 0; i < repeat; i++)
			{
				Vector2F lhs = new Vector2F(i, 0.0);
				Vector2F rhs = new Vector2F(0.0, 1.0);
				num += Vector2F.DotProduct(lhs, rhs);
			}
			return 999.0;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void Test()
		{
			double num = 0.0;
			Vector2Native p = default(Vector2Native);
			p.X = 111.0;
			p.Y = 222.0;
			Vector2Native t1 = default(Vector2Native);
			t1.X = 333.0;
			t1.Y = 444.0;
			int num2 = 100000000;
			Stopwatch stopwatch = new Stopwatch();
			stopwatch.Start();
			num = LibCB.V2TestManaged(num2);
			stopwatch.Stop();
			// The boxed array fills {0} with elapsed milliseconds and {1} with the value
			// V2TestManaged returned.
			ThisApplication.AddLogMessage("V2TestManaged duration = {0}ms (result={1})", new object[2]
			{
				stopwatch.ElapsedMilliseconds,
				num
			});
			stopwatch.Reset();
			stopwatch.Start();
			stopwatch.Stop();
			ThisApplication.AddLogMessage("V2Test duration = {0}ms (result={1})", new object[2]
			{
				stopwatch.ElapsedMilliseconds,
				num
			});
		}
	}
}
