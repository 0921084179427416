/*
 * Replaces the population with size clones drawn by rank-proportional roulette. After sorting, the
 * entry at sorted index i gets weight count - i out of count(count+1)/2.
 */
using EasyFormula.GeneticProgramming;

using System;
using System.Collections;
using System.Runtime.CompilerServices;

namespace EasyFormula.SelectionAlgorithms
{
	public class RankSelection : ISelectionMethod
	{
		private static Random rand = new Random((int)DateTime.Now.Ticks);

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void ApplySelection(ArrayList chromosomes, int size)
		{
			ArrayList selected = new ArrayList();
			int count = chromosomes.Count;
			chromosomes.Sort();
			double rankSum = (double)(count * (count + 1)) / 2.0;
			double[] cumulative = new double[count];
			double runningTotal = 0.0;
			int index = 0;
			int rank = count;
			// With four chromosomes rankSum is 10 and cumulative becomes 0.4, 0.7, 0.9, 1.0. The
			// first sorted entry is therefore picked for any roll up to 0.4.
			while (index < count)
			{
				runningTotal += (double)rank / rankSum;
				cumulative[index] = runningTotal;
				index++;
				rank--;
			}
			for (int i = 0; i < size; i++)
			{
				double roll = rand.NextDouble();
				for (int j = 0; j < count; j++)
				{
					if (roll <= cumulative[j])
					{
						selected.Add(((GPTreeChromosome)chromosomes[j]).Clone());
						break;
					}
				}
			}
			chromosomes.Clear();
			for (int k = 0; k < size; k++)
			{
				chromosomes.Add(selected[0]);
				selected.RemoveAt(0);
			}
		}
	}
}
