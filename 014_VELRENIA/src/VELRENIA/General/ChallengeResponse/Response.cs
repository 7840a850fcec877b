/*
 * Derives a numeric response from a challenge string. The last three characters form a number, and
 * its parity decides whether the rest passes through Tools.Reverse. Five of that number's bits,
 * repeated four times, are XORed with the rest after it is converted to a 20-entry bit array, and
 * the result comes back as a decimal string.
 */
using System;
using System.Collections;


namespace VELRENIA.General.ChallengeResponse
{
    public class Response
    {
        public static string Create(string input)
        {
            // Input needs at least three characters, and both parts must parse with
            // Convert.ToInt32 or an exception is thrown. For example, "4821007" splits into "4821"
            // and "007", and 7 is odd.
            string responseInt = input.Substring(0, input.Length - 3);
            string harddiskId = input.Substring(input.Length - 3);

            if (Convert.ToInt32(harddiskId) % 2 > 0)
                responseInt = Tools.Reverse(responseInt);

            BitArray responseBitArray = Tools.IntToBitArray(Convert.ToInt32(responseInt), 20);
            BitArray harddiskBitArray = Tools.IntToBitArray(ExtractHarddiskId(harddiskId),5);

            return CalculateResponse(responseBitArray, harddiskBitArray);
        }

        public string AddBlockSize(string response, int blockSize)
        {
            response = response + blockSize.ToString();
            return response;
        }

        private static string CalculateResponse(BitArray dateTimeArray, BitArray harddiskArray)
        {
            // The array is sized from the first argument, and four 5-bit copies fill indexes 0 to
            // 19, so a first array shorter than 20 makes CopyTo throw.
            bool[] repeatArray = new bool[dateTimeArray.Length];

            for (int i = 0; i < 4; i++)
                harddiskArray.CopyTo(repeatArray, i * 5);

            return Tools.BitArrayToInt(dateTimeArray.Xor(new BitArray(repeatArray))).ToString();
        }

        private static int ExtractHarddiskId(string input)
        {
            var inputArray = Tools.IntToBitArray(Convert.ToInt32(input));
            var harddiskArray = new BitArray(5);

            // Positions 0, 2, 4, 6 en 8 uit 9 bits uit 
            harddiskArray.Set(0, inputArray[0]);
            harddiskArray.Set(1, inputArray[2]);
            harddiskArray.Set(2, inputArray[4]);
            harddiskArray.Set(3, inputArray[6]);
            harddiskArray.Set(4, inputArray[8]);

            return Tools.BitArrayToInt(new BitArray(harddiskArray));
        }
    }
}
