/*
 * Tests the SynoRel helper library, with one class per group of helpers: delegate dispatch and
 * once-only wrappers, ref-clearing dispatch, array, bit array, dictionary, enum, sequence, list
 * and string helpers, logging hooks and event stream groups. Most tests gather side effects into
 * one string or counter and compare it at the end, so the call order inside a test is part of the
 * expected value. The loggers set by setLoggers are shared static state, so tests that reroute
 * them restore console loggers before asserting.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using SynoRel;
using SynoRel.concurrent;
using Xunit;
using static SynoRel.concurrent.ProcedureUtil;
using static SynoRel.EnumExtension;
using static SynoRel.LogUtil;
using static Xunit.Assert;

namespace Game.Tests;

public class ActionExtensionTests
{
    [Fact]
    public void DispatchAndOnceOnly()
    {
        var s = "";
        void run(Action a0, Action<int> a1, Action<int, int> a2, Action<int, int, int> a3)
        {
            a0.dispatch();
            a1.dispatch(1);
            a2.dispatch(2, 3);
            a3.dispatch(4, 5, 6);
        }
        // dispatch on a null delegate does nothing, so this run must not throw and leaves s empty.
        run(null, null, null, null);
        run(() => s += 0, a => s += a, (a, b) => s += $"{a}{b}", (a, b, c) => s += $"{a}{b}{c}");
        Equal("0123456", s);
        var n = 0;
        Action once = null;
        Action act = () => { if (++n < 5) once(); throw new Exception(); };
        once = act.onceOnly();
        // The wrapper counts as used before act runs, so the nested once() inside act does
        // nothing. That leaves n at 1, and act's throw escapes.
        Throws<Exception>(once);
        // A first call that threw still uses up the wrapper, so this call is a no-op.
        once();
        Throws<Exception>(act.onceOnly());
        var add = ((Action<int>)(x => n += x)).onceOnly();
        add(10);
        add(10);
        Equal(12, n);
    }
}

public class ProcedureExtensionTests
{
    [Fact]
    public void DispatchOnceOnlyAndTryCatch()
    {
        var s = "";
        void run(Procedure a0, Procedure<int> a1, Procedure<int, int> a2, Procedure<int, int, int> a3)
        {
            a0.dispatch();
            a1.dispatch(1);
            a2.dispatch(2, 3);
            a3.dispatch(4, 5, 6);
        }
        run(null, null, null, null);
        run(() => s += 0, a => s += a, (a, b) => s += $"{a}{b}", (a, b, c) => s += $"{a}{b}{c}");
        Equal("0123456", s);
        var n = 0;
        Procedure once = null;
        Procedure act = () => { if (++n < 5) once(); throw new Exception(); };
        once = act.onceOnly();
        // This follows the same sequence and counts as the Action test: n is 1 here and 2 after
        // the fresh wrapper, then 12 after the adds.
        Throws<Exception>(() => once());
        once();
        Throws<Exception>(() => act.onceOnly()());
        var add = ((Procedure<int>)(x => n += x)).onceOnly();
        add(10);
        add(10);
        Equal(12, n);
        Exception caught = null;
        var error = new Exception();
        Procedure<int> bad = x => throw error;
        ((Procedure<int>)(x => n += x)).tryCatch(null)(5);
        bad.tryCatch(e => caught = e)(1);
        Equal(17, n);
        Same(error, caught);
        // An exception thrown by the handler itself is not caught.
        Throws<ArgumentException>(() => bad.tryCatch(e => throw new ArgumentException())(1));
    }
}

public class ProcedureUtilTests
{
    [Fact]
    public void DispatchAndClear()
    {
        var s = "";
        Procedure f = null;
        f = () =>
        {
            s += "1";
            if (s.Length < 3)
                dispatchAndClear(ref f);
            f = () => s += "2";
        };
        // f is cleared before it runs, so the nested call finds null and s becomes 1. The f
        // assigned inside the call survives, and the next dispatch runs it and adds 2.
        dispatchAndClear(ref f);
        dispatchAndClear(ref f);
        Procedure<string> f1 = a => s += a;
        Procedure<string, string> f2 = (a, b) => s += a + b;
        Procedure<string, string, string> f3 = (a, b, c) => s += a + b + c;
        dispatchAndClear(ref f1, "a");
        dispatchAndClear(ref f2, "b", "c");
        dispatchAndClear(ref f3, "d", "e", "f");
        True(f1 == null && f2 == null && f3 == null);
        Equal("12abcdef", s);
    }
}

public class ArrayExtensionTests
{
    [Fact]
    public void AddRange()
    {
        var arr = new[] { 0, 0, 0, 9 };
        // addRange overwrites from index 0 and keeps later items: 5,6,7,9, then 1,2,7,9, then
        // 3,2,7,9.
        arr.addRange(Enumerable.Range(5, 3));
        arr.addRange(new[] { 1, 2 });
        arr.addRange(new List<int> { 3 });
        Equal(new[] { 3, 2, 7, 9 }, arr);
        Throws<IndexOutOfRangeException>(() => new int[1].addRange(new[] { 1, 2 }));
        var part = new int[2];
        // Items that fit are written before the overflow throws, so part keeps 1 and 2.
        Throws<IndexOutOfRangeException>(() => part.addRange(Enumerable.Range(1, 3)));
        Equal(new[] { 1, 2 }, part);
    }
}

public class BitArrayExtensionTests
{
    [Fact]
    public void GetIntGetLongAndToBytes()
    {
        // Bit i is worth 2 to the power i, so true,false,true is 1 + 4 = 5.
        Equal(5, new BitArray(new[] { true, false, true }).getInt());
        // Sixty-four set bits include the sign bit and read as -1, while eight set bits read as
        // 255.
        Equal(-1L, new BitArray(64, true).getLong());
        Equal(255L, new BitArray(8, true).getLong());
        Throws<ArgumentException>(() => new BitArray(33).getInt());
        Throws<ArgumentException>(() => new BitArray(65).getLong());
        var bytes = new byte[5];
        // The int's bytes land in BitConverter order at offsets 1 to 4 of the 5-byte buffer.
        0x01020304.toBytes(ref bytes, 1);
        Equal(BitConverter.GetBytes(0x01020304), bytes[1..]);
    }
}

public class DictionaryExtensionTests
{
    [Fact]
    public void LookupsCollectionsAndFlatten()
    {
        var d = new Dictionary<int, string> { [1] = "x", [2] = "y", [3] = "y" };
        var built = 0;
        Func<string> make = () => "z" + ++built;
        // The factory runs only for a missing key, so the first miss yields z1.
        Equal("x", d.getOrElse(1, make));
        Equal("z1", d.getOrElse(4, make));
        Equal("x", d.getOrElse(1, "w"));
        Equal("w", d.getOrElse(4, "w"));
        // Both 2 and 3 hold y, and keyOf returns the first one it finds.
        True(d.keyOf("y", out var key));
        Equal(2, key);
        False(d.keyOf("w", out key));
        d[0] = null;
        // Once a null value is stored, a search that reaches it throws NullReferenceException.
        Throws<NullReferenceException>(() => d.keyOf("w", out _));
        var lists = new Dictionary<int, List<string>>();
        var sets = new Dictionary<int, HashSet<string>>();
        lists.listAppend(1, "a");
        lists.listAppend(1, "a");
        sets.setInsert(1, "a");
        sets.setInsert(1, "a");
        // listAppend keeps duplicates while setInsert drops them; both create the collection for a
        // new key.
        Equal(2, lists[1].Count);
        Single(sets[1]);
        var nested = new Dictionary<int, Dictionary<int, string>> { [1] = new() { [1] = "a", [2] = "b" }, [2] = new() { [1] = "c" } };
        Equal(new[] { "a", "b", "c" }, nested.flattenValues());
        var errors = new List<object>();
        setLoggers(null, null, errors.Add, null);
        var buffer = new List<string> { "old" };
        nested.flattenValuesNonAlloc(buffer);
        // The loggers are restored before asserting, so a failed assertion cannot leave them
        // rerouted for later tests.
        LogUtilTests.restoreConsoleLoggers();
        Equal(new[] { "a", "b", "c" }, buffer);
        // The call logs one error, yet the buffer ends holding only the flattened values, so old
        // is dropped.
        Single(errors);
    }
}

public class EnumExtensionTests
{
    [Fact]
    public void GetValuesAsAndToInt32()
    {
        // Phase's values come back as the ints 0 to 3, and asking for long fails with
        // InvalidCastException.
        Equal(new[] { 0, 1, 2, 3 }, getValuesAs<int>(typeof(Phase)));
        Throws<InvalidCastException>(() => getValuesAs<long>(typeof(Phase)));
        Equal(2, toInt32Unsafe(Phase.B));
    }
}

public class EnumerableExtensionTests
{
    [Fact]
    public void ZipsMinMaxSearchesAndLoops()
    {
        var words = new[] { "bb", "a", "cc", "d" };
        // zipWithIndex pairs the index first with the item second, so the last pair reads 3d.
        var last = words.zipWithIndex().Last();
        Equal("3d", last.first + last.second);
        var calls = 0;
        var pairs = words.zipWith(w => ++calls);
        Equal(0, calls);
        var p = pairs.Last();
        // zipWith is lazy: the selector has not run before Last enumerates all four words, so it
        // counts to 4, paired with d.
        Equal("d4", p.first + p.second);
        // The two-sequence zipWith stops at the shorter input.
        Equal(new[] { "bb1", "a2" }, words.zipWith(new[] { 1, 2 }, (w, i) => w + i));
        // The zips release their sources, also one that they leave unfinished.
        var released = 0;
        IEnumerable<int> Source() { try { yield return 1; yield return 2; } finally { released++; } }
        Equal(1, Source().zipWith(i => i).First().first);
        Equal(new[] { 2 }, new[] { 1 }.zipWith(Source(), (a, b) => a + b));
        Equal(2, released);
        // An empty sequence gives the default 0 instead of throwing.
        Equal(0, new string[0].maxOrDefault(w => w.Length));
        Equal(2, words.maxOrDefault(w => w.Length));
        Equal(1, words.minOrDefault(w => w.Length));
        // Ties keep the earliest item, so a beats d and bb beats cc; empty input gives null.
        Null(new string[0].firstMinElement(w => w.Length));
        Equal("a", words.firstMinElement(w => w.Length));
        Equal("bb", words.firstMaxElement(w => w.Length));
        Equal(2, words.firstIndexOf(w => w == "cc"));
        // The default comparison is case-sensitive. The comparer overload finds a at index 1, and
        // the selector overload matches d by its first character.
        Equal(-1, words.indexOf("A"));
        Equal(1, words.indexOf("A", StringComparer.OrdinalIgnoreCase));
        Equal(3, words.indexOf('d', w => w[0]));
        var s = "";
        ((string[])null).forEach(w => s += w);
        ((string[])null).forEachIdx((i, w) => s += w);
        words.forEach(w => s += w);
        words.forEachIdx((i, w) => s += i);
        Equal("bbaccd0123", s);
        var set = new HashSet<int> { 1 };
        set.addRange(new[] { 1, 2 });
        True(set.SetEquals(new[] { 1, 2 }));
        Equal(new[] { 2, 1, 2, 1 }, words.toList(w => w.Length));
    }
}

public class LinkedListExtensionTests
{
    [Fact]
    public void Searches()
    {
        // The predicate never runs on an empty list, as the throwing predicate shows.
        Null(new LinkedList<int>().firstWhere(x => throw new Exception()));
        var list = new LinkedList<int>(new[] { 1, 2, 3, 4 });
        Function<int, bool> even = x => x % 2 == 0;
        Equal(2, list.firstWhere(even).Value);
        Equal(4, list.lastWhere(even).Value);
        // nextWhere tests the starting node itself, so the even node 2 returns itself.
        Same(list.Find(2), list.Find(2).nextWhere(even));
        Null(list.firstWhere(x => x > 9));
    }
}

public class ListExtensionTests
{
    [Fact]
    public void RemoveLastMinMaxTrimLoopsAndMaps()
    {
        var words = new List<string> { "bb", "a", "cc", "d" };
        Equal("a", words.minElement(w => w.Length));
        Equal("bb", words.maxElement(w => w.Length));
        Null(new List<string>().maxElement(w => w.Length));
        // removeLast returns the removed item, and words is bb, a, cc from here on; on an empty
        // list it throws.
        Equal("d", words.removeLast());
        Throws<ArgumentOutOfRangeException>(() => new List<int>().removeLast());
        True(((List<int>)null).isNullOrEmpty() && new List<int>().isNullOrEmpty());
        False(words.isNullOrEmpty());
        var trimmed = new List<string> { "a", null, "", "" };
        var empties = new List<string> { "", "" };
        // trimRight drops trailing empty strings only and stops at the null, and a list of only
        // empties ends up empty.
        trimmed.trimRight();
        empties.trimRight();
        Equal(new[] { "a", null }, trimmed);
        Empty(empties);
        var s = "";
        IList<string> none = null;
        none.forLoop(w => s += w);
        none.forLoopWhere(w => true, w => s += w);
        words.forLoop(w => s += w);
        words.forLoopWhere(w => w.Length > 1, w => s += w);
        // forLoop adds bb a cc and the filtered loop adds bb cc, while the null list adds nothing.
        Equal("bbaccbbcc", s);
        // any, unlike forLoop, does not accept a null list.
        Throws<NullReferenceException>(() => none.any(w => true));
        True(words.any(w => w == "a"));
        False(words.any(w => w == "d"));
        Equal(new[] { 2, 1, 2 }, words.map(w => w.Length));
        Equal(new[] { "0bb", "1a", "2cc" }, words.mapWithIndex((i, w) => i + w));
    }
}

public class StringExtensionMethodsTests
{
    [Fact]
    public void JoinsReplaceFirstAndContainsCount()
    {
        // joinIList separates items with a comma and a space, and throws on a null item.
        Equal("1, 2", new ArrayList { 1, 2 }.joinIList());
        Throws<NullReferenceException>(() => new ArrayList { 1, null }.joinIList());
        Equal("1-2", new[] { 1, 2 }.joinString("-"));
        Equal("2, 4", new[] { 1, 2 }.joinString(x => "" + x * 2));
        Equal("a/b", new[] { "a", "b" }.join("/"));
        Equal("a+b", StringExtensionMethods.join("+", "a", "b"));
        // Only the first match is replaced, and a missing pattern leaves the string as it is.
        Equal("xba", "aba".ReplaceFirst("a", "x"));
        Equal("aba", "aba".ReplaceFirst("z", "x"));
        // Matches are counted without overlap: aaaa holds aa twice, not three times, and an empty
        // pattern is rejected.
        Equal(2, "aaaa".ContainsCount("aa"));
        Throws<ArgumentException>(() => "a".ContainsCount(""));
    }
}

public class LogUtilTests
{
    /// <summary>
    /// Routes every level back to the console; setLoggers takes its loggers in the order log,
    /// warning, error, exception.
    /// </summary>
    internal static void restoreConsoleLoggers()
    {
        Action<object> write = o => Console.WriteLine(o.ToString());
        setLoggers(write, write, write, e => Console.WriteLine(e.Message));
    }

    [Fact]
    public void SetLoggersRoutesEachLevel()
    {
        var s = "";
        setLoggers(o => s += "L" + o, o => s += "W" + o, o => s += "E" + o, e => s += "X" + e.Message);
        log(1);
        logWarning(2);
        logError(3);
        logException(new Exception("4"));
        setLoggers(null, null, null, null);
        // With null loggers, log throws NullReferenceException. Recording it rather than letting
        // it escape lets the console loggers be restored before the asserts.
        var error = Record.Exception(() => log(1));
        restoreConsoleLoggers();
        Equal("L1W2E3X4", s);
        IsType<NullReferenceException>(error);
    }
}

public class EventStreamExtensionTests
{
    [Fact]
    public void GroupsKeepHandlersUntilReleased()
    {
        var s = "";
        var stream = new EventStream<int>();
        var group = new RegistrationGroup();
        var map = new RegistrationGroupMap<string>();
        stream.registerIntoGroup(group, x => s += "a" + x);
        stream.registerIntoGroup(group, x => x > 1, x => s += "f" + x);
        stream.registerIntoGroupMap(map, "k", x => s += "m" + x);
        stream.publish(1);
        stream.publish(2);
        // Releasing key k removes only the map's handler, so the group's handlers still run for 3.
        map.release("k");
        stream.publish(3);
        group.releaseAll();
        stream.publish(4);
        // Handlers run in registration order on each publish, and nothing runs for 4 after
        // releaseAll.
        Equal("a1m1a2f2m2a3f3", s);
    }
}
