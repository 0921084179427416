using System;
using System.Collections;
using EasyFormula.Core;
using EasyFormula.FitnessFunctions;
using EasyFormula.GeneticProgramming;
using EasyFormula.SelectionAlgorithms;
using System.Runtime.CompilerServices;

namespace EasyFormula
{
    /// <summary>
    /// جمعیت برای الگوریتم ژنتیک
    /// </summary>
    public class Population
    {
        // fitness function
        private SymbolicRegressionFitness fitnessFunction;
        // selection method
        private ISelectionMethod selectionMethod;
        //ArrayList
        private ArrayList population;
        private ArrayList tempPopulation;
        // population size
        private int size;
        // random number generator
        static private Random rand = new Random((int)DateTime.Now.Ticks);
        //Chromosome
        private GPTreeChromosome bestChromosome;

        public GPTreeChromosome BestChromosome
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return bestChromosome; }
        }
        /// <summary>
        /// عدد صحیح بیان کننده اندازه جمعیت
        /// </summary>
        public int Size
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return size; }
        }
        public GPTreeChromosome this[int index]
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return (GPTreeChromosome)population[index]; }
        }
        // Constructor
        /// <summary>
        /// سازنده کلاس جمعیت
        /// </summary>
        /// <param name="size">عدد صحیحی که اندازه جمعیت را بیان می کند</param>
        /// <param name="numberOfParameter">عدد صحیحی که تعداد پارامترهای ورودی را بیان می کند</param>
        /// <param name="fitnessFunction">تابع ارزش جمعیت</param>
        /// <param name="selectionMethod">روش انتخاب سومی که با توجه به ارزش جمعیت انجام می گیرد</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Population(int size, int numberOfParameter, SymbolicRegressionFitness fitnessFunction, ISelectionMethod selectionMethod)
        {
            population = new ArrayList();
            tempPopulation = new ArrayList();
            this.fitnessFunction = fitnessFunction;
            this.selectionMethod = selectionMethod;
            this.size = size;

            for (int i = 0; i < size; i++)
            {
                // The extra 10 shifts argument values. With numberOfParameter = 3, variablesCount
                // is 13, so argument genes take 1..12 and print as V1..V9 and C0..C2.
                VariableGeneFunction function = new VariableGeneFunction(numberOfParameter + 10);
                // Even and odd slots get opposite flags, so half of the initial trees are built
                // each way.
                GPTreeChromosome chromosome = new GPTreeChromosome(function, (i % 2 == 0));
                // Each member is evaluated now so that Fitness is valid for the first
                // FindBestChromosome.
                chromosome.Evaluate(fitnessFunction);
                population.Add(chromosome);
            }
        }
        // Apply crossover operator to population
        /// <summary>
        /// اعمال عملگر ترکیب به جمعیت
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void Crossover()
        {
            // This pairs neighbouring slots (0,1), (2,3) and so on, and with an odd size the last
            // member gets no partner. Children are appended after index size, so this loop and
            // Mutate only ever read the copies of the current population.
            for (int i = 1; i < size; i += 2)
            {
                // apply crossover with some probability
                if (rand.NextDouble() <= PublicVariable.CrossoverRate)
                {
                    // Clones leave the originals in tempPopulation untouched for Mutate and
                    // Selection.
                    GPTreeChromosome parent1 = ((GPTreeChromosome)tempPopulation[i - 1]).Clone();
                    GPTreeChromosome parent2 = ((GPTreeChromosome)tempPopulation[i]).Clone();

                    parent1.Crossover(parent2);
                    parent1.Evaluate(fitnessFunction);
                    parent2.Evaluate(fitnessFunction);
                    // add childs to the temp population
                    tempPopulation.Add(parent1);
                    tempPopulation.Add(parent2);
                }
            }
        }
        // Apply mutation to population
        /// <summary>
        /// اعمال عملگر جهش برای جمعیت
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void Mutate()
        {
            for (int i = 0; i < size; i++)
            {
                // apply mutation with some probability
                if (rand.NextDouble() <= PublicVariable.MutationRate)
                {
                    // create one child
                    GPTreeChromosome child = ((GPTreeChromosome)tempPopulation[i]).Clone();
                    // mutate the child
                    child.Mutate();
                    child.Evaluate(fitnessFunction);
                    // add the child to the temp population
                    tempPopulation.Add(child);
                }
            }
        }
        // Apply selection operator to population
        /// <summary>
        /// اعمال سلکشن
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void Selection()
        {
            // Replacement reads tempPopulation[0..size-1], so the selection must leave at least
            // size entries.
            selectionMethod.ApplySelection(tempPopulation, size);
        }
        // Find best chromosome in population
        /// <summary>
        /// پیدا کردن بهترین جمعیت
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void FindBestChromosome()
        {
            // Starting at 0 means only strictly positive fitness counts. If nothing qualifies,
            // bestChromosome keeps its earlier value, which is null before any success. On ties
            // the earliest member wins.
            double bestFitness = 0;

            foreach (GPTreeChromosome chromosome in population)
            {
                double fitness = chromosome.Fitness;

                if (fitness > bestFitness)
                {
                    bestFitness = fitness;
                    bestChromosome = chromosome;
                }
            }
        }
        // Replace current population with temp population
        /// <summary>
        /// قرار دادن پین جمعیت به جای جمعیت فعلی
        /// </summary>
        /// <remarks>
        /// جمعیت قبل حذف و جمعیت جدید به جای آن قرار داده خواهد شد
        /// </remarks>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void Replacement()
        {
            if (PublicVariable.replacement)
            {
                if (PublicVariable.elitism)
                {
                    for (int i = 0; i < size; i++)
                    {
                        GPTreeChromosome a = (GPTreeChromosome)population[i];
                        GPTreeChromosome b = (GPTreeChromosome)tempPopulation[i];

                        // Only the slot holding the best found at the start of RunEpoch is
                        // protected, and it gives way only to a strictly fitter entry.
                        if (a == bestChromosome)
                        {
                            if (a.Fitness < b.Fitness)
                                population[i] = b;
                        }
                        else
                            population[i] = b;
                    }
                }
                else
                {
                    for (int i = 0; i < size; i++)
                    {
                        GPTreeChromosome b = (GPTreeChromosome)tempPopulation[i];

                        population[i] = b;
                    }
                }
            }
            else
            {
                // Without replacement each slot keeps the fitter of old and new, and a tie keeps
                // the old one.
                for (int i = 0; i < size; i++)
                {
                    GPTreeChromosome a = (GPTreeChromosome)population[i];
                    GPTreeChromosome b = (GPTreeChromosome)tempPopulation[i];

                    if (a.Fitness < b.Fitness)
                        population[i] = b;
                }
            }
        }
        // Run single epoch of selection
        /// <summary>
        /// اجرای عملگر انتخاب انحصاری
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void RunEpoch()
        {
            // This must run before the copy so that Replacement knows which member elitism
            // protects.
            FindBestChromosome();
            tempPopulation.Clear();
            // tempPopulation starts as the current members in order, so index i in Crossover and
            // Mutate refers to population[i].
            foreach (object p in population)
                tempPopulation.Add(p);
            Crossover();
            Mutate();
            Selection();
            Replacement();
            // This runs again so that BestChromosome describes the replaced population.
            FindBestChromosome();
        }
    }
}
