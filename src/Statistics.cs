/*
 * Summarizes a fixed-size array of samples. Each sample is rounded to the digits in round, and
 * equal rounded values are merged into StData entries that hold a value and its count. From these,
 * Calc derives the min, max, mean, variance, standard deviation, mean of squares, mode and median.
 * Callers construct with the sample count and fill Samples. They then call Calc before reading the
 * fields or calling calcModeAverage or calcModeAverage2, which reuse and re-sort stItem. calcStDlt
 * rebuilds stItem on its own.
 */
using System;
using System.Collections;

namespace Tomate
{
    public class StData
    {
        public double data;
        public int count;

        public StData()
        {
        }

        public StData(double dt)
        {
            data = dt;
        }

        public StData(double dt, int ct)
        {
            data = dt;
            count = ct;
        }
    }

    public class countComparer : IComparer
    {
        public int Compare(object x, object y)
        {
            // Orders by descending count, so the most frequent values sort first.
            return (((StData)y).count - ((StData)x).count);
        }
    }

    public class dataComparer : IComparer
    {
        public int Compare(object x, object y)
        {
            // Truncates the difference to int, so values less than 1 apart compare as equal;
            // distinct whole numbers, as produced with round at 0, always differ by at least 1.
            return (int)(((StData)x).data - ((StData)y).data);
        }
    }

    public class Statistics
    {
        public int nSample;
        public int nItems;
        public double Avg;
        public double Max;
        public double Min;
        public double Mode;
        public double Median;
        public double Sigma;
        public double Var;
        public double RMS;
        public double[] Samples;
        public StData[] stItem;
        /// <summary>
        /// Digits kept by Math.Round for every sample; 0 turns each sample into a whole number, so
        /// nearby readings fall into one group.
        /// </summary>
        private static int round = 0;


        public Statistics(int n)
        {
            // nItems holds n only until Calc or calcStDlt replaces it with the number of distinct
            // values.
            nSample = nItems = n;
            Samples = new double[n];

            Mode = Median = Sigma = Var = RMS = 0;
        }

        public void Calc()
        {
            StData[] temp = new StData[nSample];
            // Needs at least one sample, since Samples[0] seeds the first group, min, max and both
            // sums.
            temp[0] = new StData(Math.Round(Samples[0], round), 1);
            int i, ix;

            int nitems = 1;
            Min = temp[0].data;
            Max = temp[0].data;
            Avg = temp[0].data;
            RMS = Math.Pow(temp[0].data, 2);
            // Average = Σ(x1, x2, ... , xn)/n
            // Variance = average squared deviation from mean = ((x1 - mean)^2 + (x2 - mean)^2 ... + (xn - mean)^2) / n

            for (i = 1; i < nSample; i++)
            {
                double dt = Math.Round(Samples[i], round);
                // Distinct values fill temp from the front, and at most i slots are used before
                // sample i, so this scan always reaches either the matching value or the first
                // empty slot.
                for (ix = 0; ix <= i; ix++)
                {
                    if (temp[ix] == null)
                    {
                        temp[ix] = new StData(dt, 1);
                        nitems += 1;
                        break;
                    }
                    if (temp[ix].data == dt)
                    {
                        temp[ix].count += 1;
                        break;
                    }
                }
                if (dt > Max)
                    Max = dt;
                if (dt < Min)
                    Min = dt;
                Avg += dt;
                RMS += Math.Pow(dt, 2);
            }
            nItems = nitems;
            // Taken before Avg and RMS are rounded. For samples 1 and 2: mean 1.5, mean of squares
            // 2.5, Var 0.25, Sigma 0.5.
            Var = RMS / nSample - Math.Pow(Avg / nSample, 2);
            Avg = Math.Round(Avg / nSample, round);
            RMS = Math.Round(RMS / nSample, round); // mean of squares
            // Sigma comes from the unrounded variance, so rounding Avg and RMS does not affect it.
            Sigma = Math.Sqrt(Var);

            stItem = new StData[nItems];
            int maxCount = 0, maxix = 0;
            for (i = 0; i < nItems; i++)
            {
                stItem[i] = temp[i];
                // The strict comparison keeps the earliest-seen value when counts tie, so Mode is
                // the first most frequent value in sample order.
                if (maxCount < stItem[i].count)
                {
                    maxCount = temp[i].count;
                    maxix = i;
                }
            }
            Mode = stItem[maxix].data;

            //  Median
            IComparer myComparer = new dataComparer();
            Array.Sort(stItem, myComparer);
            // The median is taken over distinct values, not samples, and picks the upper middle
            // for an even count: values 1,2,3,4 give index 2 (value 3), and values 1,2,3 give
            // index 1 (value 2).
            if (nItems > 1)
                Median = stItem[(nItems % 2 == 0) ? (nItems / 2) : ((nItems - 1) / 2)].data;
            else
                Median = stItem[0].data;
        }

        /// <summary>
        /// Returns the count-weighted mean of the n most frequent values, rounded to a whole
        /// number, and leaves stItem in count order. For groups 4×2 and 6×1 with n 2: (8+6)/3 =
        /// 4.67, giving 5.
        /// </summary>
        public double calcModeAverage(int n)
        {
            if (n > nItems)
                return Mode;
            IComparer myComparer = new countComparer();
            Array.Sort(stItem, myComparer);
            int sumCount = 0;
            double sumData = 0;
            for (int i = 0; i < n; i++)
            {
                sumData += stItem[i].data * stItem[i].count;
                sumCount += stItem[i].count;
            }
            return Math.Round((sumData / sumCount), 0);
        }
        /// <summary>
        /// Same selection as calcModeAverage, but it averages the values without weights, so 4 and
        /// 6 give 5.
        /// </summary>
        public double calcModeAverage2(int n)
        {
            if (n > nItems)
                return Mode;
            IComparer myComparer = new countComparer();
            Array.Sort(stItem, myComparer);
            double sumData = 0;
            for (int i = 0; i < n; i++)
            {
                sumData += stItem[i].data;
            }
            return Math.Round((sumData / n), 0);
        }

        /// <summary>
        /// Regroups the samples without computing the other statistics. Avg is set to 0 and it
        /// returns the count-weighted average of the two most frequent values, or of the one value
        /// when all samples share it.
        /// </summary>
        public double calcStDlt()
        {
            try
            {
                StData[] temp = new StData[nSample];
                int i, ix;
                int nitems = 1;
                Avg = 0;
                temp[0] = new StData(Math.Round(Samples[0], round), 1);
                for (i = 1; i < nSample; i++)
                {
                    double dt = Math.Round(Samples[i], round);
                    for (ix = 0; ix <= i; ix++)
                    {
                        if (temp[ix] == null)
                        {
                            temp[ix] = new StData(dt, 1);
                            nitems += 1;
                            break;
                        }
                        if (temp[ix].data == dt)
                        {
                            temp[ix].count += 1;
                            break;
                        }
                    }
                }
                nItems = nitems;
                stItem = new StData[nItems];
                for (i = 0; i < nItems; i++)
                {
                    stItem[i] = temp[i];
                }

                //  Max Items
                IComparer myComparer = new countComparer();
                Array.Sort(stItem, myComparer);

                // Takes the two largest groups, or one when only one distinct value exists.
                // Samples 2,2,2,6 give (6+6)/4 = 3.
                int nTop = Math.Min(2, nItems);
                int sumCount = 0;
                double sumData = 0;
                for (i = 0; i < nTop; i++)
                {
                    sumData += stItem[i].data * stItem[i].count;
                    sumCount += stItem[i].count;
                }

                return Math.Round((sumData / sumCount), 0);
            }
            catch
            {
                // Any exception, such as an empty Samples array failing at Samples[0], yields 0.
                return 0;
            }
        }
    }
}
