using System;
using System.Collections;
using EasyFormula.Core;
using EasyFormula.FitnessFunctions;

namespace EasyFormula.GeneticProgramming
{
    /// <summary>
    /// A formula as a tree of GPTreeNode, no deeper than PublicVariable.MaxLevelOfTrees levels
    /// (the root is level 1). Chromosomes compare fittest first.
    /// </summary>
    public class GPTreeChromosome : IComparable
    {
        private static Random rand = new Random((int)DateTime.Now.Ticks);

        private GPTreeNode root = new GPTreeNode();

        private double fitness;

        private double meanError;

        private int hits;

        public double Fitness
        {
            get { return fitness; }
        }

        public double MeanError
        {
            get { return meanError; }
        }

        public int Hits
        {
            get { return hits; }
        }

        /// <summary>
        /// Builds a full tree (function genes on every level but the last) or a grown one (random
        /// genes from ancestor.CreateNew()).
        /// </summary>
        public GPTreeChromosome(VariableGeneFunction ancestor, bool full)
        {
            root.Gene = ancestor;
            Grow(root, 1, full);
        }

        private GPTreeChromosome(GPTreeChromosome source)
        {
            root = (GPTreeNode)source.root.Clone();
            fitness = source.fitness;
            meanError = source.meanError;
            hits = source.hits;
        }

        public void Evaluate(SymbolicRegressionFitness fitnessFunction)
        {
            fitnessFunction.Evaluate(this, out fitness, out meanError, out hits);
        }

        public override string ToString()
        {
            return root.ToString();
        }

        public GPTreeChromosome Clone()
        {
            return new GPTreeChromosome(this);
        }

        /// <summary>
        /// Exchanges a random subtree of this tree with a random subtree of pair, then cuts both
        /// back to the level limit.
        /// </summary>
        public void Crossover(GPTreeChromosome pair)
        {
            GPTreeNode mine = RandomNode(root, out _);
            GPTreeNode theirs = RandomNode(pair.root, out _);
            VariableGeneFunction gene = mine.Gene;
            ArrayList children = mine.Children;
            mine.Gene = theirs.Gene;
            mine.Children = theirs.Children;
            theirs.Gene = gene;
            theirs.Children = children;
            Trim(root, 1);
            pair.Trim(pair.root, 1);
        }

        /// <summary>
        /// Replaces a random subtree with a newly grown one.
        /// </summary>
        public void Mutate()
        {
            GPTreeNode node = RandomNode(root, out int level);
            Grow(node, level, false);
        }

        /// <summary>
        /// Gives node a new gene and new children, down to the level limit.
        /// </summary>
        private void Grow(GPTreeNode node, int level, bool full)
        {
            if (level >= PublicVariable.MaxLevelOfTrees)
                node.Gene = node.Gene.CreateNew(GPGeneType.Argument);
            else if (full)
                node.Gene = node.Gene.CreateNew(GPGeneType.Function);
            else
                node.Gene = node.Gene.CreateNew();
            node.Children = null;
            if (node.Gene.ArgumentsCount == 0)
                return;
            node.Children = new ArrayList();
            for (int i = 0; i < node.Gene.ArgumentsCount; i++)
            {
                GPTreeNode child = new GPTreeNode();
                child.Gene = node.Gene;
                Grow(child, level + 1, full);
                node.Children.Add(child);
            }
        }

        /// <summary>
        /// Turns every node on the last level that still has children into an argument leaf.
        /// </summary>
        private void Trim(GPTreeNode node, int level)
        {
            if (node.Children == null)
                return;
            if (level >= PublicVariable.MaxLevelOfTrees)
            {
                node.Gene = node.Gene.CreateNew(GPGeneType.Argument);
                node.Children = null;
                return;
            }
            foreach (GPTreeNode child in node.Children)
                Trim(child, level + 1);
        }

        /// <summary>
        /// A node of the tree picked with equal chance, with its level.
        /// </summary>
        private static GPTreeNode RandomNode(GPTreeNode tree, out int nodeLevel)
        {
            ArrayList nodes = new ArrayList();
            ArrayList levels = new ArrayList();
            Collect(tree, 1, nodes, levels);
            int index = rand.Next(nodes.Count);
            nodeLevel = (int)levels[index];
            return (GPTreeNode)nodes[index];
        }

        private static void Collect(GPTreeNode node, int level, ArrayList nodes, ArrayList levels)
        {
            nodes.Add(node);
            levels.Add(level);
            if (node.Children != null)
                foreach (GPTreeNode child in node.Children)
                    Collect(child, level + 1, nodes, levels);
        }

        public int CompareTo(object obj)
        {
            return ((GPTreeChromosome)obj).fitness.CompareTo(fitness);
        }
    }
}
