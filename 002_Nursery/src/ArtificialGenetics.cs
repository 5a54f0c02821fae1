using System;

namespace Nursery
{
    /// <summary>
    /// Builds 88-bit chromosomes as strings of '0' and '1': ten 8-bit genes drawn from a
    /// bell-shaped table, then one 8-bit sex gene whose last bit is 1 for male.
    /// </summary>
    public class ArtificialGenetics
    {
        #region Fields
        private const int GENE_LENGTH = 8;
        private const int GENE_COUNT = 11;
        private const int RANDOM_TYPE = 0;
        private const int GAUSSIAN_TYPE = 1;
        /// <summary>
        /// Static, so every instance shares the seed last passed to a constructor; the field
        /// initialiser below runs before the constructor body and so uses the previous seed.
        /// </summary>
        private static int rngSeed;
        private int[] gaussDistribution = null;
        private Random coin = new Random( rngSeed );
        /// <summary>
        /// A draw below this value gives a male, so about 49.5% of unforced sexes are male.
        /// </summary>
        private const double MALE_SKEW = 0.495f;
        #endregion

        #region Constructor(s)
        // ***** This constructor sets the frame seed. *****
        public ArtificialGenetics(int newSeed)
        {
            // ***** Initialise static field. *****
            ArtificialGenetics.rngSeed = newSeed;

            // ***** Initialise other fields. *****
            coin = new Random( rngSeed );
            gaussDistribution = makeGaussianDistribution();
        }
        #endregion

        #region Methods
        public string assignPhenotype( )
        {
            // ***** Make an empty 8 char string. *****
            string newGene = new string( '0', GENE_LENGTH );

            // ***** Convert it to a char array. *****
            char[] gene = newGene.ToCharArray( );

            // ***** Initialise the new local. *****
            char bitToFlip = '0';

            // NextDouble returns [0, 1), so the share of males equals MALE_SKEW.
            if( coin.NextDouble( ) < MALE_SKEW )
                bitToFlip = '1'; // ***** Pheno_type = male. *****
            else
                bitToFlip = '0'; // ***** Pheno_type = female. *****

            // ***** Set the Gender of the chrmosome. *****
            gene[GENE_LENGTH - 1] = bitToFlip;

            // ***** Convert the char array to a string. *****
            return CharArrayToString( gene );

        } // end-assignPhenotype()

        public string assignPhenotype( string setSex )
        {
            // ***** Make an empty 8 char string. *****
            string newGene = new string( '0', GENE_LENGTH );

            // ***** Convert it to a char array. *****
            char[] gene = newGene.ToCharArray( );

            // ***** Initialise the new local. *****
            char bitToFlip = '0';

            // Any value other than "M" or "F" leaves the bit at '0', so unknown labels become
            // female.
            if( setSex == "M" )
                bitToFlip = '1'; // ***** Pheno_type = male. *****
            if( setSex == "F" )
                bitToFlip = '0'; // ***** Pheno_type = female. *****

            // ***** Set the Gender of the chrmosome. *****
            gene[GENE_LENGTH - 1] = bitToFlip;

            // ***** Convert the char array to a string. *****
            return CharArrayToString( gene );

        } // end-assignPhenotype(sex)

        /// <summary>
        /// Reads the first exponent chars as a big-endian binary number; "00000101" with 8 gives 5.
        /// The string must hold at least exponent chars, and exponent must be at least 1 because
        /// the do-while always reads chars[0].
        /// </summary>
        public int binStrToDec(string binary, int exponent)
        {
            // ***** Initialise fields. *****
            int theInt = 0;
            int power = exponent;
            int counter = 0;
            char[] chars = binary.ToCharArray( );

            do
            {
                power-- ;

                if( chars[counter] == '1' )
                    theInt += (int)Math.Pow( 2, power );

            } while( ( counter = counter + 1 ) < exponent );

            return theInt;

        } // end-binStrToDec()

        /// <summary>
        /// Population standard deviation (divides by N, not N-1). An empty array divides by zero
        /// and gives NaN.
        /// </summary>
        public double calculateStdDev(int[] array, double mean)
        {
            double sum = 0;
            for( int i = 0; i < array.Length; i++ )
            {
                sum += Math.Pow( (array[i] - mean), 2 );
            }

            double variance = sum / array.Length;
            double stdDev = Math.Sqrt( variance );

            return stdDev;

        } // end-calculateStdDev(array, mean)

        /// <summary>
        /// This overwrites every element with its own index before summing, so the result is always
        /// 0+1+...+(n-1) whatever the input held; for 256 items it is 32640.
        /// </summary>
        public int calculateSum(int[] array)
        {
            int sum = 0;
            for( int i = 0; i < array.Length; i++ )
            {
                array[i] = i;
                sum += array[i];
            }

            return sum;

        } // end-calculateSum(array)

        // ***** Converts an array of single chars to a string. *****
        private string CharArrayToString(char[] array)
        {
            // ***** Initialise the local. *****
            string str = string.Empty;

            // ***** Convert char[] to a string. *****
            foreach( char ch in array )
                str += ch.ToString( ); // ***** Keep concatenating the chars in char[]. *****

            // ***** Return the string value. *****
            return str;

        } // end-CharArrayToString();

        /// <summary>
        /// Returns true on values above 0.49, so true comes up about 51% of the time.
        /// </summary>
        public bool coinFlip( )
        {
            // ***** Get a number in the range defined. *****
            double result = coin.NextDouble( );

            // ***** By pure chance related to the range. *****
            if( result > 0.49 )
                return true;
            else
                return false;

        } // ***** end-coinFlip(); *****

        /// <summary>
        /// Uniform crossover: each position comes from either parent by coin flip. parent_2 must be
        /// at least as long as parent_1.
        /// </summary>
        public string crossover(string parent_1, string parent_2)
        {
            // ***** Initialise fields. *****
            char[] gene = new char[parent_1.Length];
            char[] parent1 = parent_1.ToCharArray( );
            char[] parent2 = parent_2.ToCharArray( );

            for( int i = 0; i < gene.Length; i++ )
                if( coinFlip( ) )       // ***** coinFlip() returns a random bool. *****
                    gene[i] = parent1[i]; // ***** Take parent_1's gene. *****
                else
                    gene[i] = parent2[i]; // ***** Take parent_2's gene. *****

            return CharArrayToString( gene );

        } // end-crossover(parent_1, parent_2)

        /// <summary>
        /// Values at or beyond the ends (x &lt;= 0 or x &gt;= 255) pass through unchanged; others
        /// are scaled by a narrowed bell curve around mean, peaking near
        /// 21000/(stdDev*sqrt(0.39*pi)) - 2.
        /// </summary>
        public int gaussianFunction(int x, double mean, double stdDev)
        {
            // ***** Initialise fields. *****
            int result = 0;

            // Negative inputs, which are most of the signed table, take this branch and come back
            // as themselves.
            if( x >= 255 || x <= 0 )
            {
                result = x;

            } // ***** end-if x<255 && x>0 *****
            else
            {
                double A_max = 21000;
                double d1 = 0.55;
                double d2 = 0.39;
                int y = 2;
                double expHelper = -Math.Pow( ( x - mean ), 2 );
                double stdDev_Helper = 2 * Math.Pow( ( d1 * stdDev ), 2 );
                double ex = expHelper / ( stdDev_Helper );
                double e = Math.Pow( Math.E, ex );
                double determinateHelper = stdDev * Math.Sqrt( d2 * Math.PI );
                double determinate = 1 / ( determinateHelper );

                // ***** Solve the Gaussian function. *****
                result = (int)( ( A_max ) * ( determinate ) * e ) - y;

            } // ***** end-if-else x<255 && x>0 *****

            return result;

        } // end-gaussianFunction(x, mean, stdDev)

        /// <summary>
        /// Ten random genes plus a sex gene give 11 * 8 = 88 bits, which getGene relies on.
        /// </summary>
        public string makeChromosome( )
        {
            //  ***** Initialise the chr field. *****
            string chromosome = "";

            // ***** Loop until we are finished constructing the chromosome. *****
            for( int i = 0; i < GENE_COUNT - 1; i++ )
                chromosome += makeGene( GAUSSIAN_TYPE );

            chromosome += assignPhenotype( );

            return chromosome;

        } // end-makeChromosome();

        public string makeChromosome(string setSex )
        {
            //  ***** Initialise the chr field. *****
            string chromosome = "";

            // ***** Loop until we are finished constructing the chromosome. *****
            for( int i = 0; i < GENE_COUNT - 1; i++ )
                chromosome += makeGene( GAUSSIAN_TYPE );

            chromosome += assignPhenotype( setSex );

            return chromosome;

        } // end-makeChromosome(sex);

        /// <summary>
        /// The table has 256 entries, indexed by a random byte in makeGene. calculateSum renumbers
        /// the array to 0..255, so the mean is 127.5 and the spread is that of 0..255, not of the
        /// signed values.
        /// </summary>
        public int[] makeGaussianDistribution( )
        {
            // ***** Initialise fields. *****
            int maxByteValue = (int)( Math.Pow( 2, GENE_LENGTH ) );
            int[] distArray = new int[maxByteValue];

            //! ***** Make the distArray signed. *****
            for( int i = 0; i < maxByteValue; i++ )
                distArray[i] = signedByte( i );

            // ***** Variable initialisation. *****
            double sum = calculateSum( distArray );
            double mean = sum / maxByteValue;
            double stdDev = calculateStdDev( distArray, mean );

            for( int i = 0; i < maxByteValue; i++ )
            {
                // Index 128 is pinned to 255 and index 255 to 0; all other entries go through
                // gaussianFunction.
                if( i == ( maxByteValue / 2 ) ) // ***** Middle of the range. *****
                    distArray[i] = maxByteValue - 1; // ***** (256 - 1) = 255. *****
                else if( i == ( maxByteValue - 1 ) )
                    distArray[i] = 0;
                else
                    distArray[i] = gaussianFunction( distArray[i], mean, stdDev ); // ***** Apply the Gaussian function. *****

            } // ***** end-for-loop *****

            return distArray;

        } // end-makeGaussianDistribution()

        /// <summary>
        /// Returns exactly GENE_LENGTH chars, left-padded with zeros. A table value above 255 would
        /// give more than 8 chars, and a negative one gives a 32-bit two's-complement string that
        /// makes the pad length negative and throws.
        /// </summary>
        public string makeGene(int randomType)
        {
            int maxByteValue = (int)( Math.Pow( 2, GENE_LENGTH ) );
            int r = 0;
            string newGene;

            switch( randomType ) // ***** Either RANDOM_TYPE or GAUSSIAN_TYPE. *****
            {
                case GAUSSIAN_TYPE:
                    r = gaussDistribution[coin.Next( maxByteValue )];
                    break;

                default:
                    r = coin.Next( maxByteValue );
                    break;

            } // ***** end-switch *****

            newGene = Convert.ToString( r, 2 );

            string inserter = new string( '0', GENE_LENGTH - newGene.Length );
            inserter += newGene;

            return inserter;

        } // end-makeGene( randomType )

        public string randomMutation(string chromosome)
        {
            // ***** Initialise fields. *****
            char[] byteArray = chromosome.ToCharArray( );

            // Mutation fires only when the draw is 0, a chance of 1 in 40816 per call, and then
            // sets one random position to a coin-chosen bit.
            int newInt = coin.Next( 40816 );
            if( newInt < 1 )
            {
                int i = coin.Next( chromosome.Length );
                char randomBit = ( coinFlip( ) ) ? '0' : '1';
                byteArray[i] = randomBit;
            }

            return CharArrayToString( byteArray );

        } // end-randomMutation(chromosome)

        public string reproduction(string parent_1, string parent_2)
        {
            string chromosome = crossover( parent_1, parent_2 );
            chromosome = randomMutation( chromosome );

            return chromosome;

        } // end-reproduction(parent_1, parent_2)

        // ***** Method to convert unsigned to signed Bytes in the range [-128 .. 127]. *****
        public int signedByte(int number)
        {
            int snumber = 0;

            if( number > 255 )
                number = 255;
            if( number < 0 )
                number = 0;

            if( number >= 128 && number <= 255 )
                snumber = ( number - 128 );

            if( number >= 0 && number <= 127 )
                snumber = -Math.Abs( number - 128 ); // ***** -128 to -1. *****

            return snumber;

        } // ***** end-function signedByte *****

        public string getGender( string chromosome )
        {
            // The sex bit is the chromosome's last char, as written by assignPhenotype.
            if( chromosome[chromosome.Length - 1] == '1' )
                return "M";
            else
                return "F";

        } // ***** end-function getGender() *****

        /// <summary>
        /// Genes are counted from the right end of the 88-bit string: gene 0 starts at 80 and is
        /// the sex gene, gene 10 starts at 0. geneNumber must be 0..10.
        /// </summary>
        public string getGene( string chromosome, int geneNumber )
        {
            int startSpot = 88 - ( ( geneNumber * GENE_LENGTH ) + GENE_LENGTH );
            return chromosome.Substring( startSpot, GENE_LENGTH );

        } // ***** end-function getGene() *****

        // *** Convert a gene to a decimal value. ***
        public int getGeneValue( string chromosome, int geneNumber )
        {
            int decimalValue = binStrToDec( getGene( chromosome, geneNumber ), GENE_LENGTH );
            return decimalValue;

        } // ***** end-function getGeneValue

        private void Template( )
        { } // ***** end-method Template() *****
        #endregion

    } // end-class ArtificialGenetics

} // end-namespace
