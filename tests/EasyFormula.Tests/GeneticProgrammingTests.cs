/*
 * Checks the genetic programming engine on data from y = x0 + 2. UseFunctions writes the static
 * PublicVariable settings (enabled function genes, tree level limit, rates, elitism and
 * replacement), which chromosomes and populations read. Each test therefore sets them first, and
 * the tests rely on running one at a time. The tests cover a full run reaching an exact fit, the
 * level limit surviving crossover and mutation, and both selection methods trimming a population
 * while raising its average fitness.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using EasyFormula.Core;
using EasyFormula.FitnessFunctions;
using EasyFormula.GeneticProgramming;
using EasyFormula.SelectionAlgorithms;
using Xunit;

namespace EasyFormula.Tests
{
    public class GeneticProgrammingTests
    {
        // y = x0 + 2
        private static readonly double[,] Data = { { 1, 3 }, { 2, 4 }, { 5, 7 }, { 10, 12 }, { -3, -1 } };

        /// <summary>
        /// Codes are indices into functionVariable. UseFunctions(1, 2, 3, 4) enables indices 1 to 4
        /// and sets functionCount to 4; a repeated code would be enabled once but counted twice.
        /// </summary>
        private static void UseFunctions(params int[] codes)
        {
            for (int i = 0; i < PublicVariable.functionVariable.Length; i++)
                PublicVariable.functionVariable[i] = codes.Contains(i);
            PublicVariable.functionCount = codes.Length;
            PublicVariable.MaxLevelOfTrees = 5;
            PublicVariable.CrossoverRate = 0.75;
            PublicVariable.MutationRate = 0.1;
            PublicVariable.elitism = true;
            PublicVariable.replacement = true;
        }

        /// <summary>
        /// The number of levels of a postfix formula.
        /// </summary>
        private static int Levels(GPTreeChromosome chromosome)
        {
            // Reads the postfix text with a stack of depths. A variable or numeric constant pushes
            // 1, a token led by a letter pops one operand, and any other token pops two and pushes
            // the larger depth + 1. For example, "V0 C2 +" gives 2. A token starting with C and
            // not followed by a digit counts as a one-operand function.
            Stack<int> levels = new Stack<int>();
            foreach (string token in chromosome.ToString().Trim().Split(' '))
            {
                if (token[0] == 'V' || (token[0] == 'C' && char.IsDigit(token[1])))
                    levels.Push(1);
                else if (char.IsLetter(token[0]))
                    levels.Push(levels.Pop() + 1);
                else
                    levels.Push(Math.Max(levels.Pop(), levels.Pop()) + 1);
            }
            // Single throws unless exactly one subtree is left, so a malformed formula fails the
            // test.
            return levels.Single();
        }

        private static ArrayList Evaluated(int count, SymbolicRegressionFitness fitness)
        {
            ArrayList chromosomes = new ArrayList();
            for (int i = 0; i < count; i++)
            {
                // Alternates the second constructor argument between even and odd indices.
                GPTreeChromosome chromosome = new GPTreeChromosome(new VariableGeneFunction(11), i % 2 == 0);
                chromosome.Evaluate(fitness);
                chromosomes.Add(chromosome);
            }
            return chromosomes;
        }

        [Fact]
        public void PopulationEndsWithAFormulaThatFitsTheData()
        {
            UseFunctions(1, 2, 3, 4);
            SymbolicRegressionFitness fitness = new SymbolicRegressionFitness(Data, 1);
            Population population = new Population(200, 1, fitness, new RankSelection());
            for (int generation = 0; generation < 40; generation++)
                population.RunEpoch();

            GPTreeChromosome best = population.BestChromosome;
            // After 40 epochs the best tree is expected to fit exactly: fitness 100, no error, and
            // a hit on each of the five rows.
            Assert.Equal(100, best.Fitness);
            Assert.Equal(0, best.MeanError);
            Assert.Equal(Data.GetLength(0), best.Hits);
            for (int row = 0; row < Data.GetLength(0); row++)
                Assert.Equal(Data[row, 1], PolishExpression.Evaluate(fitness.Translate(best).ToString(), new[] { Data[row, 0] }), 3);
        }

        [Fact]
        public void TreesKeepTheLevelLimitThroughCrossoverAndMutation()
        {
            // Enables every function code, 0 to 10, before the limit is lowered to 3.
            UseFunctions(Enumerable.Range(0, 11).ToArray());
            PublicVariable.MaxLevelOfTrees = 3;
            List<GPTreeChromosome> trees = Enumerable.Range(0, 20).Select(i => new GPTreeChromosome(new VariableGeneFunction(12), i % 2 == 0)).ToList();
            // Full trees have function genes on every level but the last.
            Assert.All(trees.Where((tree, i) => i % 2 == 0), tree => Assert.Equal(3, Levels(tree)));
            // Only the choice of pairs is seeded.
            Random rand = new Random(1);
            for (int round = 0; round < 200; round++)
            {
                GPTreeChromosome first = trees[rand.Next(trees.Count)];
                // The clone keeps a tree from crossing with itself when both picks land on the
                // same index. first stays in the list, so its changes build up over the rounds,
                // while second is dropped after each round.
                GPTreeChromosome second = trees[rand.Next(trees.Count)].Clone();
                first.Crossover(second);
                second.Mutate();
                Assert.InRange(Levels(first), 1, 3);
                Assert.InRange(Levels(second), 1, 3);
            }
        }

        [Fact]
        public void SelectionsKeepThePopulationSizeAndFavourTheFitter()
        {
            UseFunctions(1, 2, 3, 4);
            SymbolicRegressionFitness fitness = new SymbolicRegressionFitness(Data, 1);
            foreach (ISelectionMethod selection in new ISelectionMethod[] { new RankSelection(), new TournamentSelection() })
            {
                // Each selection method gets a fresh population of 300 and must cut it to 200.
                ArrayList chromosomes = Evaluated(300, fitness);
                double before = chromosomes.Cast<GPTreeChromosome>().Average(c => c.Fitness);
                selection.ApplySelection(chromosomes, 200);
                Assert.Equal(200, chromosomes.Count);
                // The method's name labels the failure.
                Assert.True(chromosomes.Cast<GPTreeChromosome>().Average(c => c.Fitness) > before, selection.GetType().Name);
            }
        }
    }
}
