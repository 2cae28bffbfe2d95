/*
 * Declares the numeric error message codes used for surveys, covering table creation, responses,
 * ranks, semi-open answers, dates, times and quotas; each member has an explicit value.
 */
using System;

namespace WelviTix
{
    #region enum SurveyErrorMessage

    /// <summary>
    /// Error message codes
    /// </summary>
    [Serializable]
    public enum SurveyErrorMessage
    {
        CannotCreateTable = 1,

        #region response errors n°2,3,9

        ResponseExpected = 2,
        
        OnlyOneResponseRequired = 3,
        
        ForbiddenResponse = 9,

        #endregion

        SurveyNotLoaded = 10,

        IncorrectPassword = 11,
        
        // SemiOpen
        Specify = 12,
        

        RankBetweenOneAndN = 13,
        RankMissing = 14,
        DuplicateRank = 15,

        Other = 16,
        New = 17,
        OtherSpecify = 18,
        DontKnow = 19,

        SemiOpenResponseRequired = 20,

        ResponseCannotBeDecimal = 21,

        NotValidDate = 22,
        NotValidTime = 23,
        QuotasClosed = 24,
        Calendar = 25,
        AtLeastNResponseRequired = 26,
        
        #region fake responses n°4,5,6,7,8

        /// <summary>
        /// Codes 4 to 8 are declared after 26 but keep their explicit values, so Enum.GetValues
        /// still returns them in numeric order, between 3 and 9.
        /// </summary>
        ResponseMustBeNumeric = 4,
        ResponseMustBeBetween = 5,
        ResponseMustBeAbove = 6,
        ResponseMustBeUnder = 7,
        OnlyNResponses = 8,

        #endregion
    } 
    #endregion


}
