/*
 * Evaluates postfix formulas against two fixed inputs, checking each token form and the errors
 * that unbalanced or unknown operators raise.
 */
using System;
using EasyFormula.Core;
using Xunit;

namespace EasyFormula.Tests
{
    public class PolishExpressionTests
    {
        /// <summary>
        /// With inputs 3 and -4, C0 and #0 read 3 and C1 and #1 read -4, while V and $ prefix
        /// literals. So "$-3 #0 V1 - /" is -3 / (3 - 1) = -1.5.
        /// </summary>
        private static readonly double[] Inputs = { 3, -4 };

        private static double Evaluate(string expression)
        {
            return PolishExpression.Evaluate(expression, Inputs);
        }

        [Fact]
        public void ReadsWhatTheGenesWriteAndItsOwnTokens()
        {
            Assert.Equal(5, Evaluate("C0 V2 + "));
            Assert.Equal(4, Evaluate("C1 Abs"));
            Assert.Equal(2, Evaluate("V4 Sqrt"));
            Assert.Equal(1, Evaluate("V1 Exp Log"), 10);
            Assert.Equal(Math.Cos(3) * Math.Sin(-4), Evaluate("C0 Cos C1 sin *"), 10);
            Assert.Equal(-1.5, Evaluate("$-3 #0 V1 - /"));
            Assert.Equal(8, Evaluate("2 3 ^"));
            Assert.Equal(-7, Evaluate("#0 #1 - r"));
        }

        [Fact]
        public void TooFewOrTooManyOperatorsThrow()
        {
            // Leftover values or an unknown operator raise ArgumentException, and a missing
            // operand raises InvalidOperationException.
            Assert.Throws<ArgumentException>(() => Evaluate("V1 V2"));
            Assert.Throws<InvalidOperationException>(() => Evaluate("V1 +"));
            Assert.Throws<ArgumentException>(() => Evaluate("V1 V2 %"));
        }
    }
}
