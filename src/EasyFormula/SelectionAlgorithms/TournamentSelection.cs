/*
 * Replaces the population with size clones. Each clone is the fittest of count / 4 chromosomes
 * drawn at random with replacement.
 */
using EasyFormula.GeneticProgramming;

using System;
using System.Collections;
using System.Runtime.CompilerServices;

namespace EasyFormula.SelectionAlgorithms
{
	public class TournamentSelection : ISelectionMethod
	{
		private static Random rand = new Random((int)DateTime.Now.Ticks);

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void ApplySelection(ArrayList chromosomes, int size)
		{
			ArrayList selected = new ArrayList();
			int count = chromosomes.Count;
			int tournamentSize = count / 4;
			for (int i = 0; i < size; i++)
			{
				// Index 0 is the default pick. It is kept when no drawn candidate has fitness
				// above 0, or when fewer than four chromosomes leave the tournament empty.
				int bestIndex = 0;
				double bestFitness = 0.0;
				for (int j = 0; j < tournamentSize; j++)
				{
					int candidateIndex = rand.Next(count);
					GPTreeChromosome candidate = ((GPTreeChromosome)chromosomes[candidateIndex]).Clone();
					if (candidate.Fitness > bestFitness)
					{
						bestIndex = candidateIndex;
						bestFitness = candidate.Fitness;
					}
				}
				selected.Add(((GPTreeChromosome)chromosomes[bestIndex]).Clone());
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
