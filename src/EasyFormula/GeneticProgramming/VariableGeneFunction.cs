using System;
using System.Runtime.CompilerServices;
using EasyFormula.Core;

namespace EasyFormula.GeneticProgramming
{
    /// <summary>
    /// کلاس تابع ژن متغیر
    /// </summary>
    public class VariableGeneFunction
    {
        // gene type
        private GPGeneType type;
        // number of variables
        private int variablesCount;
        // gene's function value or variable's number
        private int val;
        // how many arguments does this function need?
        private int argumentsCount;
        // random number generator
        static protected Random rand = new Random((int)DateTime.Now.Ticks);
        /// <summary>
        /// نوع ژن
        /// </summary>
        public GPGeneType GeneType
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return type; }
        }
        public int ArgumentsCount
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return argumentsCount; }
        }

        // Constructor
        [MethodImpl(MethodImplOptions.NoInlining)]
        public VariableGeneFunction(int variablesCount)
            : this(variablesCount, true)
        {
        }

        // Constructor with selected gene type
        [MethodImpl(MethodImplOptions.NoInlining)]
        public VariableGeneFunction(int variablesCount, GPGeneType type)
        {
            this.variablesCount = variablesCount;
            Generate(type);
        }
        // Protected constructor
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected VariableGeneFunction(int variablesCount, bool random)
        {
            this.variablesCount = variablesCount;
            if (random == true)
                Generate();
        }
        // ToString
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override string ToString()
        {
            // just return gene's value or number of variable in his text representation
            if (type == GPGeneType.Function)
            {
                // Codes 0..4 are the binary operators and 5..10 the unary ones, matching
                // argumentsCount in Generate(type). A function code outside 0..10 falls through to
                // the V/C text below.
                switch (val)
                {
                    case 0:
                        return "^";
                    case 1:
                        return "*";
                    case 2:
                        return "/";
                    case 3:
                        return "+";
                    case 4:
                        return "-";
                    case 5:
                        return "Cos";
                    case 6:
                        return "Sin";
                    case 7:
                        return "Exp";
                    case 8:
                        return "Log";
                    case 9:
                        return "Abs";
                    case 10:
                        return "Sqrt";
                }
            }
            // Argument values below 10 print as V, and the rest print as C counted from 10, so 12
            // prints as C2.
            if (val < 10)
                return String.Format("V{0}", val);
            else
                return String.Format("C{0}", val - 10);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private int GetFunctionValue(int temp)
        {
            // This returns the index of the temp-th true flag in functionVariable. With flags set
            // at 1, 3 and 5, temp = 2 gives 5 (Cos). If fewer flags are set than temp + 1, index
            // stays 0, which is the ^ operator.
            int index = 0;
            int j = -1;
            for (int i = 0; i < 11; i++)
            {
                if (PublicVariable.functionVariable[i])
                    j++;
                if (j == temp)
                {
                    index = i;
                    break;
                }
            }
            return index;
        }
        // Clone the gene
        [MethodImpl(MethodImplOptions.NoInlining)]
        public VariableGeneFunction Clone()
        {
            // The non-generating constructor avoids drawing from rand before the fields are
            // overwritten.
            VariableGeneFunction func = new VariableGeneFunction(variablesCount, false);

            func.type = this.type;
            func.val = this.val;
            func.argumentsCount = this.argumentsCount;

            return func;
        }

        // Generate the gene
        /// <summary>
        /// اجرالیپ ژن
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Generate()
        {
            // Next(4) yields 0..3, so one gene in four is an argument and three are functions.
            double temp = rand.Next(4);
            if (temp == 3)
                Generate(GPGeneType.Argument);
            else
                Generate(GPGeneType.Function);
        }
        // Generate the gene (with selected gene's type)
        /// <summary>
        /// اجرالیپ ژن انتخاب شده
        /// </summary>
        /// <param name="type">نوع ژن</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Generate(GPGeneType type)
        {
            this.type = type;

            // Argument values come from Next(1, variablesCount), so they run 1..variablesCount-1
            // and are never 0. A variablesCount below 1 makes Next throw.
            if (type == GPGeneType.Function)
            {
                // This draws 0..functionCount-1, and any draw past the number of enabled flags
                // maps to code 0.
                int temp = rand.Next(PublicVariable.functionCount);
                val = GetFunctionValue(temp);
            }
            else
            {
                // gene is argument - select value for it
                val = rand.Next(1, variablesCount);
            }

            // set arguments count of this gene
            if (type == GPGeneType.Argument)
                // in the case of argument -> 0
                argumentsCount = 0;
            else
            {
                if (val <= 4)
                    argumentsCount = 2;
                else
                    argumentsCount = 1;
            }
        }
        // Create a new random gene
        [MethodImpl(MethodImplOptions.NoInlining)]
        public VariableGeneFunction CreateNew()
        {
            return new VariableGeneFunction(variablesCount);
        }
        // Create a new gene with the specified type
        [MethodImpl(MethodImplOptions.NoInlining)]
        public VariableGeneFunction CreateNew(GPGeneType type)
        {
            return new VariableGeneFunction(variablesCount, type);
        }
    }
}
