/*
 * Holds an age to check and an image string, and prints itself without the image content.
 */
using System;

namespace Velrenia.AgeVerification.Dto
{
    public class AgeVerificationDataDto
    {
        public int AgeToVerify { get; set; }
        public string Image { get; set; }

        public override string ToString()
        {
            // A null Image leaves the length blank instead of throwing, giving for example
            // "AgeToVerify=18 Image.Length=".
            return String.Format("{0}: AgeToVerify={1} Image.Length={2}", GetType().Name, AgeToVerify, Image != null ? Image.Length.ToString() : "");
        }
    }
}
