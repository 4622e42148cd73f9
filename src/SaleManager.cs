/*
 * Treats Saturday and Sunday on the local clock as sale days and formats countdowns to the next
 * Monday midnight (sale end) or next Saturday midnight (sale start), both found by Next from
 * today's date.
 */
using System;
using UnityEngine;

public class SaleManager {
    public static bool IsSaleDay() {
        DayOfWeek dayOfTheWeek = DateTime.Now.DayOfWeek;
        return dayOfTheWeek == DayOfWeek.Saturday || dayOfTheWeek == DayOfWeek.Sunday;
    }

    public static string TimeUntilSaleEnd() {
        // Next never returns today, so this midnight is always later than now and the span is
        // positive.
        DateTime curr = Next(DateTime.Now.Date, DayOfWeek.Monday);
        TimeSpan ts = curr - DateTime.Now;

        string hours = ts.Hours >= 10 ? "" + ts.Hours : "0" + ts.Hours;
        string minutes = ts.Minutes >= 10 ? "" + ts.Minutes : "0" + ts.Minutes;
        string seconds = ts.Seconds >= 10 ? "" + ts.Seconds : "0" + ts.Seconds;
		// Whole days come first, then zero-padded hours, minutes and seconds, so 1 day 2 h 5 min 9
		// s gives "1 DAYS 02:05:09".
		string result = (int)ts.TotalDays + " DAYS " + hours + ":" + minutes + ":" + seconds;

        return result;
    }

    public static string TimeUntilNextSale() {
        DateTime curr = Next(DateTime.Now.Date, DayOfWeek.Saturday);
        TimeSpan ts = curr - DateTime.Now;

        string hours = ts.Hours >= 10 ? "" + ts.Hours : "0" + ts.Hours;
        string minutes = ts.Minutes >= 10 ? "" + ts.Minutes : "0" + ts.Minutes;
        string seconds = ts.Seconds >= 10 ? "" + ts.Seconds : "0" + ts.Seconds;

		string result = (int)ts.TotalDays + " DAYS " + hours + ":" + minutes + ":" + seconds;
        
        return result;
    }

    public static DateTime Next(DateTime curr, DayOfWeek dayOfWeek)
    {
        var currDow = (int)curr.DayOfWeek;
        var reqDow = (int)dayOfWeek;
	    // A same or earlier weekday rolls into next week, so Saturday asking for Saturday gets 7
	    // days and Sunday asking for Monday gets 1.
	    if( reqDow <= currDow )
            reqDow += 7;
        var daysToNext = reqDow - currDow;
        return curr.AddDays(daysToNext);
    }
}
