/*
 * A node of a GP expression tree holds a gene and optional child nodes. ToString writes the
 * children's text first, then the node's own gene followed by a space, which produces the postfix
 * form that PolishExpression evaluates. Clone copies the whole subtree.
 */
using System;
using System.Collections;
using System.Text;

namespace EasyFormula.GeneticProgramming
{
#pragma warning disable
    public class GPTreeNode : ICloneable
    {
        public VariableGeneFunction Gene;
        public ArrayList Children;
        public GPTreeNode()
        {

        }
        public override string ToString()
        {
            StringBuilder result = new StringBuilder();
            // A null Children list marks a leaf, so only the gene is written.
            if (Children != null)
            {
                foreach (GPTreeNode node in Children)
                {
                    result.Append(node.ToString());
                }
            }
            result.Append(Gene.ToString());
            result.Append(" ");
            return result.ToString();
        }
        public object Clone()
        {
            GPTreeNode newNode = new GPTreeNode();
            // The copy gets a cloned gene and a new list of cloned children, and leaves keep a
            // null list.
            newNode.Gene = Gene.Clone();
            if (Children != null)
            {
                newNode.Children = new ArrayList();
                foreach (GPTreeNode child in Children)
                {
                    newNode.Children.Add(child.Clone());
                }
            }
            return newNode;
        }
    }
}
