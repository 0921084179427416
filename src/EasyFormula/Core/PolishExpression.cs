/*
 * Evaluates a postfix expression, given as space-separated tokens, against an array of variable
 * values. Tokens are read left to right. Numbers, written with a leading digit or a '$' prefix,
 * and variable references, written '#k' or in the gene forms "Vk" and "Ck", are pushed onto a
 * stack. Any other token pops one operand, and binary operators pop a second one, and the result
 * is pushed back. Exactly one value must remain at the end.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace EasyFormula.Core
{
    public class PolishExpression
    {
        public bool[] PublicFunction;
        /// <summary>
        /// The constructor is private, so the class can't be instantiated from outside and callers
        /// use only the static Evaluate.
        /// </summary>
        private PolishExpression() { PublicFunction = new bool[10]; }
        public static double Evaluate(string expression, double[] variables)
        {
            // Tokens must be separated by exactly one space; for example " #0 #1 + " trims and
            // splits into "#0", "#1", "+". An empty token would make token[0] throw.
            string[] lstToken = expression.Trim().Split(' ');

            Stack operands = new Stack();

            foreach (string token in lstToken)
            {
                if (char.IsDigit(token[0]))
                {
                    operands.Push(Double.Parse(token));
                }
                else if (token[0] == '$')
                {
                    // The '$' prefix is dropped and the rest is parsed as a number, so "$2.5"
                    // pushes 2.5.
                    operands.Push(Double.Parse(token.Substring(1)));
                }
                else if (token[0] == '#')
                {
                    // "#k" pushes variables[k], and an index outside the array throws.
                    operands.Push(variables[int.Parse(token.Substring(1))]);
                }
                else if ((token[0] == 'V' || token[0] == 'C') && token.Length > 1 && char.IsDigit(token[1]))
                {
                    // The genes' own tokens: "Vk" is the constant k and "Ck" reads variables[k].
                    int k = int.Parse(token.Substring(1));
                    // The conditional has type double, so the int k is widened before boxing; this
                    // matters because every later pop unboxes with a (double) cast, which would
                    // fail on a boxed int.
                    operands.Push(token[0] == 'V' ? k : variables[k]);
                }
                else
                {
                    // The first pop is the right-hand operand, so "a b -" computes a - b. On an
                    // empty stack Pop throws.
                    double operand = (double)operands.Pop();
                    // Function names are read in either case, so "Cos" and "cos" are the same.
                    switch (token.ToLowerInvariant())
                    {
                        case "+":
                            operands.Push((double)operands.Pop() + operand);
                            break;
                        case "-":
                            operands.Push((double)operands.Pop() - operand);
                            break;
                        case "*":
                            operands.Push((double)operands.Pop() * operand);
                            break;
                        case "/":
                            operands.Push((double)operands.Pop() / operand);
                            break;
                        case "^":
                            operands.Push(Math.Pow((double)operands.Pop(), operand));
                            break;
                        case "sin":
                            operands.Push(Math.Sin(operand));
                            break;
                        case "cos":
                            operands.Push(Math.Cos(operand));
                            break;
                        // Math.Log is the natural logarithm; zero gives negative infinity and a
                        // negative input gives NaN, and both are pushed rather than thrown.
                        case "log":
                            operands.Push(Math.Log(operand));
                            break;
                        case "exp":
                            operands.Push(Math.Exp(operand));
                            break;
                        case "sqrt":
                            operands.Push(Math.Sqrt(operand));
                            break;
                        case "abs":
                            operands.Push(Math.Abs(operand));
                            break;
                        // "r" is unary and negates its one operand.
                        case "r":
                            operands.Push(operand * (-1));
                            break;
                        default:
                            // By this point one operand has already been popped, but the exception
                            // ends the evaluation anyway.
                            throw new ArgumentException("unknown operator" + token);
                    }
                }
            }
            // Leftover or missing values are rejected; for example "1 2" leaves two values on the
            // stack and throws.
            if (operands.Count != 1)
            {
                throw new ArgumentException("failed in evaluating polish postfix expression!");
            }

            return (double)operands.Pop();
        }
    }
}
