using System;
using System.Runtime.InteropServices;
using System.Diagnostics;


namespace Ixmebex.UID
{
    /// <summary>
    /// Process-wide subtractive generator; one static instance is created on first use and all
    /// draws go through it.
    /// </summary>
    public sealed class RandomNumberSingleton
    {
        //
        // Fields
        // 
        private static readonly RandomNumberSingleton s_RandomNumberInstance = new RandomNumberSingleton();

        //Ran3 vars
        private int[] m_Ran3ma = new int[56];

        /// <summary>
        /// Ring indices into m_Ran3ma; they stay 31 apart and wrap within 1..55.
        /// </summary>
        private int m_Ran3inext;
        private int m_Ran3inextp;
        /// <summary>
        /// Zero until the table is first built; any nonzero value means the state is initialised.
        /// </summary>
        private int m_Ran3iff;

        // 
        // Constructor
        // 
        private RandomNumberSingleton()
        {
            //Seeding again in case independent processes in separate memory start with the same seed
            this.SeedRandomNumberGenerator();
        }

        // 
        // Private Members
        // 
        [DllImport("Kernel32.dll")]
        private static extern bool QueryPerformanceCounter(out long perfcount);

        [DllImport("Kernel32.dll")]
        private static extern bool QueryPerformanceFrequency(out long freq);

        //Seed the random number generator
        private void SeedRandomNumberGenerator()
        {
            //Timer directly effects random numbers... prevents problems with caller that is triggered by timer.
            long hrAns = 0;
            QueryPerformanceCounter(out hrAns);

            // Masking to 31 bits then negating gives a value of zero or below; a negative idum
            // forces _Ran3 to rebuild its table from it.
            int nHighRes = -((int)(hrAns & 0x7fffffff));

            _Ran3(nHighRes);
        }

        // 
        // Properties
        // 
        public static Int64 NewInt64
        {
            get
            {
                // Combines two 32-bit draws; the high half has its sign bit cleared so the result
                // is never negative.
                return s_RandomNumberInstance._RandomInt64();
            }
        }

        public static Int64 NewUInt32
        {
            get
            {
                return s_RandomNumberInstance._RandomUInt32();
            }
        }

        public static double Ran3
        {
            get
            {
                // Passing 0 draws the next value without reseeding, unless the table has never
                // been built.
                return s_RandomNumberInstance._Ran3(0);
            }
        }

        // 
        // Public
        // 
        public static string ToBase64(Int64 n64)
        {
            // Trailing '=' padding is removed, so an 8-byte value gives 11 characters instead of
            // 12.
            return Convert.ToBase64String(BitConverter.GetBytes(n64)).Replace("=", "");
        }
        public static string ToBase64(Int32 n32)
        {
            return Convert.ToBase64String(BitConverter.GetBytes(n32)).Replace("=", "");
        }

        public uint _RandomUInt32()
        {
            double d = _Ran3(0);
            //0xFFFF FFFF
            uint nReturn = (uint)(4294967295.0 * d) & 0xFFFFFFFF;
            // A zero draw is treated as suspect: the generator is reseeded from the counter and
            // one more value drawn, which can still be zero.
            if (nReturn == 0)
            {
                DebugWriteStackTrace(10);
                SeedRandomNumberGenerator();
                d = _Ran3(0);
                nReturn = (uint)(4294967295.0 * d) & 0xFFFFFFFF;
            }

            return nReturn;
        }

        //
        // Public
        //
        public ulong _RandomUInt64()
        {
            ulong l64 = (ulong)_RandomUInt32();
            // The first draw forms the low 32 bits and the second the high 32 bits.
            return ((ulong)_RandomUInt32() << 32) + l64;
        }
        public Int64 _RandomInt64()
        {
            //signed = 2147483647 need to strip sign bit and then create a 63 bit unisgned
            ulong l64 = (ulong)_RandomUInt32();
            // Masking with 2147483647 keeps 31 high bits, giving a 63-bit non-negative value.
            return (Int64)(((ulong)(_RandomUInt32() & 2147483647) << 32) + l64);
        }

        // Returns a uniform random deviate between 0.0 and 1.0. Set idum to any negative value to initalize or reinitalize the sequence.

        public double _Ran3(int idum)
        {
            // Draws and reseeding share the table and indices, so both run under this lock.
            lock (this)
            {
                int mj = 0;
                int i = 0;
                int k = 0;

                if (idum < 0 || this.m_Ran3iff == 0)
                {
                    this.m_Ran3iff = 1;
                    // mj is seeded from the magnitude of idum, so idum and -idum give the same
                    // sequence.
                    mj = System.Math.Abs(161803398 - System.Math.Abs(idum));//161803398 golden ratio  ... or psi^9 to get exactly 9 decimal digits.


                    // All table entries are kept in [0, 1000000000).
                    mj %= 1000000000;

                    // Slots 1..55 are used and slot 0 never is; the array is sized 56 for that.
                    this.m_Ran3ma[55] = mj; //Original was 54 but 55 makes indexing easier.

                    int mk = 1;

                    // 21 and 55 are coprime, so k visits every slot 1..54 once, in scattered
                    // order.
                    for (i = 1; i < 55; i++)
                    { 	//		Now initialize the rest of the table, in
                        //		a slightly random order,
                        //		with numbers that are not especially random.

                        k = (21 * i) % 55;

                        this.m_Ran3ma[k] = mk;
                        mk = mj - mk;

                        if (mk < 0) { mk += 1000000000; }
                        //Handle overflow

                        mj = m_Ran3ma[k];
                    }

                    // Four passes over the table mix the initial values before any are returned.
                    for (k = 0; k < 4; k++)
                    {//			 We randomize them by "running the genera-	
                        //			 tor" four times . 

                        for (i = 1; i <= 55; i++)
                        {
                            // Each entry subtracts the one 31 slots ahead (wrapping in 1..55),
                            // with the modulus applied below.
                            this.m_Ran3ma[i] -= m_Ran3ma[1 + (i + 30) % 55];
                            if (m_Ran3ma[i] < 0)
                            {
                                m_Ran3ma[i] += 1000000000;
                            }
                        }
                    }

                    this.m_Ran3inext = 0;
                    this.m_Ran3inextp = 31;

                    // idum is set to 1 here, so later calls with 0 skip initialisation.
                    idum = 1;
                }//if
                // Indices wrap from 55 back to 1, skipping slot 0.
                if (++this.m_Ran3inext == 56) { this.m_Ran3inext = 1; }
                if (++this.m_Ran3inextp == 56) { this.m_Ran3inextp = 1; }

                mj = this.m_Ran3ma[this.m_Ran3inext] - this.m_Ran3ma[this.m_Ran3inextp];
                // Adding 1000000000 keeps the result in [0, 1000000000), so the return is in [0,
                // 1).
                if (mj < 0) { mj += 1000000000; }
                this.m_Ran3ma[this.m_Ran3inext] = mj;
                return mj * 1e-9;


            }//lock

        }//Ran3


        /// <summary>
        /// Walks up to nMaxDepth - 1 frames above this one and stops at the first without file
        /// information; nothing is written.
        /// </summary>
        private void DebugWriteStackTrace(int nMaxDepth)
        {
            System.Diagnostics.StackTrace st = new System.Diagnostics.StackTrace(true);

            for (int i = 1; i < st.FrameCount && i < nMaxDepth; i++)
            {
                System.Diagnostics.StackFrame sfStackFrame = st.GetFrame(i);
                string strPackageName = sfStackFrame.GetFileName();
                if (strPackageName == null || strPackageName == "")
                    break;
            }
        }
    }//class
}//namespace
