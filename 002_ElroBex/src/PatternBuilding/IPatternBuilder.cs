/*
 * Contract for building and applying a pattern from two numbers and a flag.
 */
using System.Runtime.CompilerServices;

namespace PatternBuilding
{
	internal interface IPatternBuilder
	{
		void BuildAndApplyPattern(double firstValue, double secondValue, bool option);
	}
}
