/*
 * Serializable data for the game's bank accounts. An Account keeps its type, currency, IBAN,
 * balance and term fields, a running Record for the current month and a list of closed monthly
 * Records. Credit holds a loan.
 */
using System.Collections.Generic;
using UnityEngine;
using System;

[Serializable]
public class Account
{
    public AccountType type;
    public CurrencyType currency;
    public string iban;

    public bool capitalization;
    public bool autoExtension;

    public decimal amount;
    public decimal interest;
    public int noMonths;
    public int currentMonth;
    public int openMonth;
    public int closeMonth;

    /// <summary>
    /// Collects the month's amounts until CalculateExtras stores it in records and starts a new
    /// one.
    /// </summary>
    public Record currentRecord;
    public List<Record> records;

    [Serializable]
    public enum AccountType
    {
        Current,
        Economii,
    }

    public enum CurrencyType
    {
        RON,
        EUR,
    }
}

[Serializable]
public class Record
{
    /// <summary>
    /// Opening balance, equal to the previous record's soldFinal.
    /// </summary>
    public decimal soldInitial;

    // input
    // output
    public decimal produse;

    public decimal stelute;
    public decimal dobanzi;
    public decimal materiale;
    public decimal chirie;    // facultativ, credit
    public decimal utilitati;// facultativ, credit
    public decimal curatenie;// facultativ, credit
    public decimal rataCredit;// facultativ, credit
    public decimal salarii;// facultativ, credit
    public decimal schimbValutar;
    public decimal economii;
    public decimal altele;

    public decimal soldFinal;
}

/// <summary>
/// Interest is a fraction (0.07 is 7 %); PayCredit charges amount × (1 + interest) / 12 every
/// month.
/// </summary>
[Serializable]
public class Credit
{
    public decimal amount;
    public int months;
    public decimal interest;
}
