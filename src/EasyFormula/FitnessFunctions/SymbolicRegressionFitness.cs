/*
 * Scores a GP tree chromosome against a table of samples. For each row, the leading columns are
 * copied into the variables buffer, the chromosome's postfix string is evaluated with
 * PolishExpression, and the absolute error against the row's next column is added up. The mean
 * error becomes fitness through 100/(error+1). Any thrown evaluation or non-finite result stops
 * the loop with fitness 0 and raw fitness -1.
 */
using System;
using EasyFormula.Core;
using EasyFormula.GeneticProgramming;

namespace EasyFormula.FitnessFunctions
{
#pragma warning disable
    public class SymbolicRegressionFitness
    {
        /// <summary>
        /// Each row holds the input values in columns 0 to constants-1 and the target value in
        /// column constants.
        /// </summary>
        private double[,] data;
        /// <summary>
        /// This one buffer is refilled for every row on every call, so an instance handles one
        /// evaluation at a time.
        /// </summary>
        private double[] variables;
        public SymbolicRegressionFitness(double[,] data, int constants)
        {
            this.data = data;
            variables = new double[constants];
        }

        public void Evaluate(GPTreeChromosome chromosome, out double fitness, out double rawFitness, out int successCounter)
        {
            fitness = 0;
            rawFitness = -1;
            successCounter = 0;
            bool valid = true;
            // The expression string is built once and reused for every row.
            string expression = chromosome.ToString();


            int n = data.GetLength(0);
            double rawFitnessTemp = 0;
            double rawFitnessSum = 0;
            for (int i = 0; i < n; i++)
            {
                for (int j = 0; j < variables.Length; j++)
                {
                    variables[j] = data[i, j];
                }
                try
                {
                    double result = PolishExpression.Evaluate(expression, variables);
                    if (Double.IsNaN(result) || Double.IsNegativeInfinity(result) || Double.IsPositiveInfinity(result))
                    {
                        fitness = 0.0;
                        rawFitness = -1;
                        successCounter = 0;
                        valid = false;
                        break;
                    }
                    // The error is rounded to three decimals, so a target of 2.0 with a result of
                    // 2.0004 counts as 0 and adds a success.
                    rawFitnessTemp = Math.Round(Math.Abs(data[i, variables.Length] - result), 3);
                    rawFitnessSum += rawFitnessTemp;
                    if (rawFitnessTemp == 0) successCounter++;
                }
                catch
                {
                    fitness = 0.0;
                    rawFitness = -1;
                    successCounter = 0;
                    valid = false;
                    break;
                }
            }
            if (valid)
            {
                rawFitness = rawFitnessSum / n;
                // For example, a mean error of 1.5 gives 100/2.5 = 40, and an exact fit gives 100.
                fitness = 100 / (rawFitness + 1);
            }

        }

        public object Translate(GPTreeChromosome chromosome)
        {
            // Returns the same postfix string as TranslateNative, typed as object.
            return TranslateNative(chromosome);
        }

        public string TranslateNative(GPTreeChromosome chromosome)
        {
            return chromosome.ToString();
        }
    }
}
