/*
 * Checks that values written to the public static non-string fields of AlmazAndMoney, apart from
 * the NotSaved names, come back unchanged after Play.Saved returns its prefs string and Play.Start
 * is run on it. The test also expects the time scale to be 1 afterwards.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using Xunit;

public class SaveTests
{
    static readonly string[] NotSaved = { "MoneyToWagon", "MoneyWagonCounter", "ForObuchenie", "ForObuchenieIdle", "ClassicWaveMultiplier", "AlmazMultiplier" };

    [Fact]
    public void CashControllerRestoresEverySavedField()
    {
        List<FieldInfo> fields = new List<FieldInfo>();
        foreach (FieldInfo f in typeof(AlmazAndMoney).GetFields(BindingFlags.Static | BindingFlags.Public))
            if (f.FieldType != typeof(string) && Array.IndexOf(NotSaved, f.Name) < 0) fields.Add(f);
        Dictionary<string, object> expected = new Dictionary<string, object>();
        string prefs = Play.Saved(() =>
        {
            for (int i = 0; i < fields.Count; i++)
            {
                FieldInfo f = fields[i];
                // An int at index 16 gets 3 and a float gets 16.5. Other types get a boxed double,
                // such as 4e22 at index 0.
                object value = f.FieldType == typeof(int) ? 2 + i % 15 : f.FieldType == typeof(float) ? i + 0.5f : (object)((i + 1) * 4e22);
                f.SetValue(null, value);
                expected[f.Name] = value;
            }
        });

        Play.Start(prefs);

        // Boxed Equals also compares runtime types, so a restored value of another type fails.
        foreach (FieldInfo f in fields) Assert.True(expected[f.Name].Equals(f.GetValue(null)), f.Name + " is " + f.GetValue(null));
        Assert.Equal(1f, UnityEngine.Time.timeScale);
    }
}
