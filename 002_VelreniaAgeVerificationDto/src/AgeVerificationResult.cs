namespace Velrenia.AgeVerification.Dto
{
    /// <summary>
    /// Returnerade konstanter från Age_verification-API
    /// </summary>
    public enum AgeVerificationResult
    {
        UnknownError=0, //Okänt fel
        Success=1, //Anropat och verifierat med giltigt resultat
        EstimationError=2, //kunde inte skatta ålder
        ToYoung=3, //hade för låg ålder
        Accepted=4, //verifierad och godkänd
    }



}
