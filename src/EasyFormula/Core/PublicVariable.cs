using System;
using System.Runtime.CompilerServices;

namespace EasyFormula.Core
{
    /// <summary>
    /// متغیرهای عمومی کلاس جمعیت
    /// </summary>
    public class PublicVariable
    {
        #region UCGA دقت شود که این قسمت برای
        /// <summary>
        /// متغییر های تابع
        /// </summary>
        public static bool[] functionVariable = new bool[11];
        /// <summary>
        /// تعداد متغییر های تابع
        /// </summary>
        public static int functionCount = 4;
        /// <summary>
        /// جایگذاری
        /// </summary>
        public static bool replacement = true;
        /// <summary>
        /// بهترین عضو قبلی
        /// </summary>
        public static bool elitism = true; 
        /// <summary>
        /// نرخ ترکیب
        /// </summary>
        private static double crossoverRate = 0.75;//نرخ ترکیب
        /// <summary>
        /// نرخ جهش
        /// </summary>
        private static double mutationRate = 0.1;//نرخ جهش
        /// <summary>
        /// بیشترین تعداد لایه های درختی
        /// </summary>
        /// <remarks>
        /// با انتخابماکزیمم سطح درخت جلوگیری می گردد
        /// </remarks>
        private static int maxLevelOfTrees = 5;
        #endregion
        /// <summary>
        /// بیشترین تعداد لایه های درختی
        /// </summary>
        public static int MaxLevelOfTrees
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get 
            {
                return maxLevelOfTrees; 
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set 
            { 
                // Trees keep at least 1 level, so 0 or a negative value becomes 1.
                maxLevelOfTrees = Math.Max(1, value);
            }
        }
        /// <summary>
        /// نرخ ترکیب
        /// </summary>
        public static double CrossoverRate
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get 
            {
                return crossoverRate; 
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // The rate is clamped to 0..1, so 1.5 becomes 1.0 and -0.2 becomes 0. Population
                // compares NextDouble() <= rate, so 1.0 applies crossover to every pair.
                crossoverRate = Math.Max(0.0, Math.Min(1.0, value));
            }
        }
        /// <summary>
        /// نرخ تغییر
        /// </summary>
        public static double MutationRate
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get 
            {
                return mutationRate; 
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // This uses the same clamp as CrossoverRate. Mutate draws once per member, so 0.1
                // with 100 members mutates about 10.
                mutationRate = Math.Max(0.0, Math.Min(1.0, value));
            }
        }
    }
}
