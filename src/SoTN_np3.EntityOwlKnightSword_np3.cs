/*
 * Per-frame routines written against an emulated CPU context and memory: two entity updates that
 * run InitializeEntity on first use, a loop that waits for input while presenting frames with
 * FntPrint output, and planar helpers that place and aim chains of linked parts. Parts share one
 * layout: x and y words at +0 and +4, an angle at +156, a length at +158, a parent pointer at
 * +160, a solved angle at +164, a divided angle difference at +166 and a flag byte at +168. The
 * placement and solving routines negate angles or x differences when the halfword at +20 of the
 * object behind the -15432 global is nonzero, which mirrors results along x. Routines that call
 * others keep RA and the S registers they use on the emulated stack, and set RA before each call.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using static Recompiled.SoTN_main;

namespace Recompiled;

public static partial class SoTN_np3 {
    /// <summary>
    /// Updates one entity whose address arrives in A0 and stays in S0. It initializes the entity on
    /// first run, copies halfwords from memory just before it, picks a four-byte record through a
    /// table lookup, and destroys the entity unless a nearby halfword equals 68.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityOwlKnightSword_np3(CpuContext c, IMemory m) {
        var a = (PSMemory)m;
        // The 24-byte frame holds the caller's S0 and RA, which are restored at the end because
        // both calls below overwrite RA and S0 must survive them.
        c.SP = c.SP - 24;
        a.WriteU32((c.SP + 16), c.S0);
        c.S0 = c.A0;
        a.WriteU32((c.SP + 20), c.RA);
        // A zero halfword at +44 means not yet initialized. InitializeEntity gets a fixed table
        // address in A0, and the entity is still processed in this same call afterwards.
        c.V0 = a.ReadU16((c.S0 + 44));
        if (c.V0 == 0) {
            c.A0 = 2149056512;
            c.A0 = c.A0 + 2848;
            c.RA = 2149373296;
            InitializeEntity_np3(c, m);
        }
        // These reads use negative offsets, so the data comes from memory before this entity; the
        // three halfwords go unchanged to +20, +2 and +6.
        c.V0 = a.ReadU16((c.S0 - 168));
        c.V1 = a.ReadU16((c.S0 - 186));
        c.A0 = a.ReadU16((c.S0 - 182));
        // This sign-extended halfword is a signed byte offset into a table. The fetched byte minus
        // 4, forced to zero when negative, then selects a 4-byte record.
        c.A1 = (uint)(short)a.ReadU16((c.S0 - 102));
        a.WriteU16((c.S0 + 20), (ushort)c.V0);
        a.WriteU16((c.S0 + 2), (ushort)c.V1);
        a.WriteU16((c.S0 + 6), (ushort)c.A0);
        c.At = 2149056512;
        c.At = c.At + c.A1;
        c.V0 = a.ReadU8((c.At + 10549));
        c.V1 = 2149056512;
        c.V1 = c.V1 + 10516;
        c.V0 = c.V0 - 4;
        // Example: a table byte of 6 gives (6-4)*4 = 8, the third record; a byte of 2 gives -2,
        // which the else branch forces to 0, the first record.
        if ((int)c.V0 >= 0) {
            c.V0 = c.V0 << 2;
        }
        else {
            c.V0 = c.V0 << 2;
            c.V0 = 0;
            c.V0 = c.V0 << 2;
        }
        c.V1 = c.V0 + c.V1;
        c.V0 = a.ReadU8((c.V1 + 0));
        c.V1 = c.V1 + 1;
        // Shifting left 24 and then arithmetic right 24 sign-extends the byte, so 0xF0 becomes -16
        // before it is stored as a halfword at +16; the next byte goes to +18 the same way.
        c.V0 = c.V0 << 24;
        c.V0 = (uint)((int)c.V0 >> 24);
        a.WriteU16((c.S0 + 16), (ushort)c.V0);
        c.V0 = a.ReadU8((c.V1 + 0));
        c.V1 = c.V1 + 1;
        c.V0 = c.V0 << 24;
        c.V0 = (uint)((int)c.V0 >> 24);
        a.WriteU16((c.S0 + 18), (ushort)c.V0);
        // The last two record bytes are copied unsigned into bytes +70 and +71.
        c.V0 = a.ReadU8((c.V1 + 0));
        a.WriteU8((c.S0 + 70), (byte)c.V0);
        c.V0 = a.ReadU8((c.V1 + 1));
        // The check comes after all the writes above, so those writes happen even when
        // DestroyEntity is then called.
        c.V1 = a.ReadU16((c.S0 - 150));
        a.WriteU8((c.S0 + 71), (byte)c.V0);
        c.V0 = 68;
        if (c.V1 != c.V0) {
            c.A0 = c.S0;
            c.RA = 2149373452;
            DestroyEntity_np3(c, m);
        }
        c.RA = a.ReadU32((c.SP + 20));
        c.S0 = a.ReadU32((c.SP + 16));
        c.SP = c.SP + 24;
        return;
    }

    /// <summary>
    /// Calls InitializeEntity with a fixed table address only while the halfword at +44 is zero;
    /// otherwise it returns without touching the entity.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityOwlTarget_np3(CpuContext c, IMemory m) {
        var a = (PSMemory)m;
        c.SP = c.SP - 24;
        a.WriteU32((c.SP + 16), c.RA);
        c.V0 = a.ReadU16((c.A0 + 44));
        if (c.V0 == 0) {
            c.A0 = 2149056512;
            c.A0 = c.A0 + 2668;
            c.RA = 2149373512;
            InitializeEntity_np3(c, m);
        }
        c.RA = a.ReadU32((c.SP + 16));
        c.SP = c.SP + 24;
        return;
    }

    /// <summary>
    /// Advances a global buffer pointer, prints five global words through FntPrint and presents a
    /// frame.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801CD658_np3(CpuContext c, IMemory m) {
        var a = (PSMemory)m;
        c.V0 = 2147942400;
        // The global at offset -15492 points to a structure whose first word points to the next
        // one. Storing that word back makes the later PutDrawEnv and PutDispEnv calls use the new
        // structure at +4 and +96.
        c.V0 = a.ReadU32((c.V0 - 15492));
        c.A1 = 2149384192;
        c.A1 = a.ReadU32((c.A1 + 13176));
        c.SP = c.SP - 24;
        a.WriteU32((c.SP + 16), c.RA);
        c.V0 = a.ReadU32((c.V0 + 0));
        // Each FntPrint call pairs a format string taken at 8-byte steps with a word read at
        // 4-byte steps, so the five values come from five consecutive words.
        c.A0 = 2149253120;
        c.A0 = c.A0 + 8684;
        c.At = 2147942400;
        a.WriteU32((c.At - 15492), c.V0);
        c.RA = 2149373580;
        FntPrint(c, m);
        c.A1 = 2149384192;
        c.A1 = a.ReadU32((c.A1 + 13180));
        c.A0 = 2149253120;
        c.A0 = c.A0 + 8692;
        c.RA = 2149373604;
        FntPrint(c, m);
        c.A1 = 2149384192;
        c.A1 = a.ReadU32((c.A1 + 13184));
        c.A0 = 2149253120;
        c.A0 = c.A0 + 8700;
        c.RA = 2149373628;
        FntPrint(c, m);
        c.A1 = 2149384192;
        c.A1 = a.ReadU32((c.A1 + 13188));
        c.A0 = 2149253120;
        c.A0 = c.A0 + 8708;
        c.RA = 2149373652;
        FntPrint(c, m);
        c.A1 = 2149384192;
        c.A1 = a.ReadU32((c.A1 + 13192));
        c.A0 = 2149253120;
        c.A0 = c.A0 + 8716;
        c.RA = 2149373676;
        FntPrint(c, m);
        // DrawSync(0) and then VSync(0) let drawing finish and wait for vertical blank before the
        // environments are switched.
        c.A0 = 0;
        c.RA = 2149373684;
        DrawSync(c, m);
        c.A0 = 0;
        c.RA = 2149373692;
        VSync(c, m);
        c.A0 = 2147942400;
        c.A0 = a.ReadU32((c.A0 - 15492));
        c.A0 = c.A0 + 4;
        c.RA = 2149373708;
        PutDrawEnv(c, m);
        c.A0 = 2147942400;
        c.A0 = a.ReadU32((c.A0 - 15492));
        c.A0 = c.A0 + 96;
        c.RA = 2149373724;
        PutDispEnv(c, m);
        // FntFlush receives -1, all bits set.
        c.A0 = uint.MaxValue;
        c.RA = 2149373732;
        FntFlush(c, m);
        c.RA = a.ReadU32((c.SP + 16));
        c.SP = c.SP + 24;
        return;
    }

    /// <summary>
    /// Blocks until input is released and then pressed again. Each pass presents a frame through
    /// func_801CD658 so the screen keeps updating while it waits.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801CD734_np3(CpuContext c, IMemory m) {
        var a = (PSMemory)m;
        c.SP = c.SP - 24;
        a.WriteU32((c.SP + 16), c.RA);
        do {
            // Interrupts.Poll runs on every pass so emulated interrupts are serviced while this
            // loop spins.
            Interrupts.Poll(c, m);
            c.A0 = 0;
            c.RA = 2149373764;
            PadRead(c, m);
            // The first loop ends when PadRead returns zero, meaning nothing is held. The second
            // loop waits for a nonzero result, so a button already held on entry does not end the
            // wait.
            if (c.V0 == 0) {
                break;
            }
            c.RA = 2149373780;
            func_801CD658_np3(c, m);
        } while (true);
        do {
            Interrupts.Poll(c, m);
            c.A0 = 0;
            c.RA = 2149373796;
            PadRead(c, m);
            if (c.V0 != 0) {
                break;
            }
            c.RA = 2149373812;
            func_801CD658_np3(c, m);
        } while (true);
        c.RA = a.ReadU32((c.SP + 16));
        c.SP = c.SP + 24;
        return;
    }

    /// <summary>
    /// Writes to A3 the point at A0 offset by length A1 at angle A2: x minus
    /// (length*rsin(angle))&lt;&lt;4 and y plus (length*rcos(angle))&lt;&lt;4. The destination may
    /// be any 8-byte x,y pair, including a stack temporary.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801CD78C_np3(CpuContext c, IMemory m) {
        var a = (PSMemory)m;
        c.SP = c.SP - 32;
        c.V0 = 2147942400;
        c.V0 = a.ReadU32((c.V0 - 15432));
        c.T0 = c.A0;
        a.WriteU32((c.SP + 24), c.S2);
        c.S2 = c.A1;
        a.WriteU32((c.SP + 20), c.S1);
        c.S1 = c.A3;
        a.WriteU32((c.SP + 28), c.RA);
        a.WriteU32((c.SP + 16), c.S0);
        // When the mirror flag is nonzero the angle is negated, which flips the sign of the x
        // offset.
        c.V0 = a.ReadU16((c.V0 + 20));
        if (c.V0 == 0) {
            c.S0 = c.A2;
        }
        else {
            c.S0 = c.A2;
            c.S0 = 0 - c.S0;
        }
        // The source words are copied before the offsets are applied, so passing the same pointer
        // as A0 and A3 offsets a point in place.
        c.V0 = a.ReadU32((c.T0 + 0));
        c.V1 = a.ReadU32((c.T0 + 4));
        a.WriteU32((c.S1 + 0), c.V0);
        a.WriteU32((c.S1 + 4), c.V1);
        // The angle is cut to a signed 16 bits for rsin and rcos. It is kept in S0 and the length
        // in S2 because those registers survive the calls and A0 does not.
        c.S0 = c.S0 << 16;
        c.S0 = (uint)((int)c.S0 >> 16);
        c.A0 = c.S0;
        c.RA = 2149373928;
        rsin(c, m);
        {
            // Only LO is used, so the product wraps at 32 bits. Example: length 10 and an rsin
            // result of 4096 give 40960, and the shift by 4 makes 655360, which is 10 << 16.
            var result = (long)(int)c.S2 * (long)(int)c.V0;
            c.LO = (uint)result;
            c.HI = (uint)(result >> 32);
        }
        c.A0 = c.S0;
        c.V1 = a.ReadU32((c.S1 + 0));
        c.V0 = c.LO;
        c.V0 = c.V0 << 4;
        c.V1 = c.V1 - c.V0;
        a.WriteU32((c.S1 + 0), c.V1);
        c.RA = 2149373960;
        rcos(c, m);
        {
            var result = (long)(int)c.S2 * (long)(int)c.V0;
            c.LO = (uint)result;
            c.HI = (uint)(result >> 32);
        }
        c.V1 = a.ReadU32((c.S1 + 4));
        c.V0 = c.LO;
        c.V0 = c.V0 << 4;
        c.V0 = c.V0 + c.V1;
        a.WriteU32((c.S1 + 4), c.V0);
        c.RA = a.ReadU32((c.SP + 28));
        c.S2 = a.ReadU32((c.SP + 24));
        c.S1 = a.ReadU32((c.SP + 20));
        c.S0 = a.ReadU32((c.SP + 16));
        c.SP = c.SP + 32;
        return;
    }

    /// <summary>
    /// Places the part at A0 from its parent (pointer at +160). The part takes the parent's x,y and
    /// is then offset by its own length (+158) along its own angle (+156), with the same formulas
    /// and mirroring as func_801CD78C.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void polarPlacePart_np3(CpuContext c, IMemory m) {
        var a = (PSMemory)m;
        c.V0 = 2147942400;
        c.V0 = a.ReadU32((c.V0 - 15432));
        c.SP = c.SP - 32;
        a.WriteU32((c.SP + 20), c.S1);
        c.S1 = c.A0;
        a.WriteU32((c.SP + 24), c.RA);
        a.WriteU32((c.SP + 16), c.S0);
        c.V0 = a.ReadU16((c.V0 + 20));
        c.S0 = a.ReadU16((c.S1 + 156));
        if (c.V0 != 0) {
            c.S0 = 0 - c.S0;
        }
        c.V1 = a.ReadU32((c.S1 + 160));
        c.S0 = c.S0 << 16;
        c.V0 = a.ReadU32((c.V1 + 0));
        c.S0 = (uint)((int)c.S0 >> 16);
        a.WriteU32((c.S1 + 0), c.V0);
        c.V0 = a.ReadU32((c.V1 + 4));
        c.A0 = c.S0;
        a.WriteU32((c.S1 + 4), c.V0);
        c.RA = 2149374096;
        rsin(c, m);
        c.V1 = (uint)(short)a.ReadU16((c.S1 + 158));
        {
            var result = (long)(int)c.V1 * (long)(int)c.V0;
            c.LO = (uint)result;
            c.HI = (uint)(result >> 32);
        }
        c.A0 = c.S0;
        c.V1 = a.ReadU32((c.S1 + 0));
        c.V0 = c.LO;
        c.V0 = c.V0 << 4;
        c.V1 = c.V1 - c.V0;
        a.WriteU32((c.S1 + 0), c.V1);
        c.RA = 2149374136;
        rcos(c, m);
        c.V1 = (uint)(short)a.ReadU16((c.S1 + 158));
        {
            var result = (long)(int)c.V1 * (long)(int)c.V0;
            c.LO = (uint)result;
            c.HI = (uint)(result >> 32);
        }
        // The byte at +168 is read before bit 0 is set, so FntPrint of the halfword at +86 runs
        // only if the byte was already nonzero on entry; a first call on a cleared byte prints
        // nothing.
        c.A0 = a.ReadU8((c.S1 + 168));
        c.V1 = a.ReadU32((c.S1 + 4));
        c.V0 = c.LO;
        c.V0 = c.V0 << 4;
        c.V0 = c.V0 + c.V1;
        if (c.A0 == 0) {
            a.WriteU32((c.S1 + 4), c.V0);
        }
        else {
            a.WriteU32((c.S1 + 4), c.V0);
            c.A1 = (uint)(short)a.ReadU16((c.S1 + 86));
            c.A0 = 2149253120;
            c.A0 = c.A0 + 8724;
            c.RA = 2149374196;
            FntPrint(c, m);
        }
        // Bit 0 of +168 is set on every call, whether or not anything was printed.
        c.V0 = a.ReadU8((c.S1 + 168));
        c.V0 = c.V0 | 1;
        a.WriteU8((c.S1 + 168), (byte)c.V0);
        c.RA = a.ReadU32((c.SP + 24));
        c.S1 = a.ReadU32((c.SP + 20));
        c.S0 = a.ReadU32((c.SP + 16));
        c.SP = c.SP + 32;
        return;
    }

    /// <summary>
    /// Reverse of polarPlacePart: the parent at +160 takes the part's x,y and is offset by the
    /// negated length, so it ends at the far end of a segment that starts at the part. Example:
    /// with angle 0 and length 2, the parent's y drops by (2*rcos(0))&lt;&lt;4.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801CD91C_np3(CpuContext c, IMemory m) {
        var a = (PSMemory)m;
        c.V0 = 2147942400;
        c.V0 = a.ReadU32((c.V0 - 15432));
        c.SP = c.SP - 32;
        a.WriteU32((c.SP + 24), c.S2);
        c.S2 = c.A0;
        a.WriteU32((c.SP + 28), c.RA);
        a.WriteU32((c.SP + 20), c.S1);
        a.WriteU32((c.SP + 16), c.S0);
        c.V0 = a.ReadU16((c.V0 + 20));
        c.S0 = a.ReadU16((c.S2 + 156));
        if (c.V0 != 0) {
            c.S0 = 0 - c.S0;
        }
        c.S0 = c.S0 << 16;
        c.S1 = a.ReadU32((c.S2 + 160));
        c.V0 = a.ReadU32((c.S2 + 0));
        c.S0 = (uint)((int)c.S0 >> 16);
        a.WriteU32((c.S1 + 0), c.V0);
        c.V0 = a.ReadU32((c.S2 + 4));
        c.A0 = c.S0;
        a.WriteU32((c.S1 + 4), c.V0);
        c.RA = 2149374324;
        rsin(c, m);
        c.V1 = (uint)(short)a.ReadU16((c.S2 + 158));
        c.V1 = 0 - c.V1;
        {
            var result = (long)(int)c.V1 * (long)(int)c.V0;
            c.LO = (uint)result;
            c.HI = (uint)(result >> 32);
        }
        c.A0 = c.S0;
        c.V1 = a.ReadU32((c.S1 + 0));
        c.V0 = c.LO;
        c.V0 = c.V0 << 4;
        c.V1 = c.V1 - c.V0;
        a.WriteU32((c.S1 + 0), c.V1);
        c.RA = 2149374368;
        rcos(c, m);
        c.V1 = (uint)(short)a.ReadU16((c.S2 + 158));
        c.V1 = 0 - c.V1;
        {
            var result = (long)(int)c.V1 * (long)(int)c.V0;
            c.LO = (uint)result;
            c.HI = (uint)(result >> 32);
        }
        c.V1 = a.ReadU32((c.S1 + 4));
        c.V0 = c.LO;
        c.V0 = c.V0 << 4;
        c.V0 = c.V0 + c.V1;
        a.WriteU32((c.S1 + 4), c.V0);
        // Uses the same print rule as polarPlacePart but a different format string; bit 0 of the
        // part's +168 is then set.
        c.V0 = a.ReadU8((c.S2 + 168));
        if (c.V0 != 0) {
            c.A1 = (uint)(short)a.ReadU16((c.S2 + 86));
            c.A0 = 2149253120;
            c.A0 = c.A0 + 8752;
            c.RA = 2149374440;
            FntPrint(c, m);
        }
        c.V0 = a.ReadU8((c.S2 + 168));
        c.V0 = c.V0 | 1;
        a.WriteU8((c.S2 + 168), (byte)c.V0);
        c.RA = a.ReadU32((c.SP + 28));
        c.S2 = a.ReadU32((c.SP + 24));
        c.S1 = a.ReadU32((c.SP + 20));
        c.S0 = a.ReadU32((c.SP + 16));
        c.SP = c.SP + 32;
        return;
    }

    /// <summary>
    /// Chains two placements. The part at A0 is placed from its parent using the parent's length
    /// and angle, then the part at A1 is placed from the first part using its own length and angle;
    /// the second call reads the position the first one wrote.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801CDA14_np3(CpuContext c, IMemory m) {
        var a = (PSMemory)m;
        c.SP = c.SP - 32;
        a.WriteU32((c.SP + 16), c.S0);
        c.S0 = c.A0;
        a.WriteU32((c.SP + 24), c.RA);
        a.WriteU32((c.SP + 20), c.S1);
        c.A0 = a.ReadU32((c.S0 + 160));
        c.S1 = c.A1;
        c.A1 = (uint)(short)a.ReadU16((c.A0 + 158));
        c.A2 = (uint)(short)a.ReadU16((c.A0 + 156));
        c.A3 = c.S0;
        c.RA = 2149374528;
        func_801CD78C_np3(c, m);
        c.A0 = c.S0;
        c.A1 = (uint)(short)a.ReadU16((c.S1 + 158));
        c.A2 = (uint)(short)a.ReadU16((c.S1 + 156));
        c.A3 = c.S1;
        c.RA = 2149374548;
        func_801CD78C_np3(c, m);
        c.RA = a.ReadU32((c.SP + 24));
        c.S1 = a.ReadU32((c.SP + 20));
        c.S0 = a.ReadU32((c.SP + 16));
        c.SP = c.SP + 32;
        return;
    }

    /// <summary>
    /// Works along the chain the other way. A0's parent is placed from A0 using A0's negated length
    /// and angle, then A1 is placed from that parent using the parent's negated length and angle,
    /// because A0 is reloaded from S0 before the second set of reads.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801CDA6C_np3(CpuContext c, IMemory m) {
        var a = (PSMemory)m;
        c.SP = c.SP - 32;
        a.WriteU32((c.SP + 20), c.S1);
        c.S1 = c.A1;
        a.WriteU32((c.SP + 24), c.RA);
        a.WriteU32((c.SP + 16), c.S0);
        c.A2 = (uint)(short)a.ReadU16((c.A0 + 156));
        c.A1 = (uint)(short)a.ReadU16((c.A0 + 158));
        c.S0 = a.ReadU32((c.A0 + 160));
        c.A1 = 0 - c.A1;
        c.A3 = c.S0;
        c.RA = 2149374616;
        func_801CD78C_np3(c, m);
        c.A0 = c.S0;
        c.A3 = c.S1;
        c.A1 = (uint)(short)a.ReadU16((c.A0 + 158));
        c.A2 = (uint)(short)a.ReadU16((c.A0 + 156));
        c.A1 = 0 - c.A1;
        c.RA = 2149374640;
        func_801CD78C_np3(c, m);
        c.RA = a.ReadU32((c.SP + 24));
        c.S1 = a.ReadU32((c.SP + 20));
        c.S0 = a.ReadU32((c.SP + 16));
        c.SP = c.SP + 32;
        return;
    }

    /// <summary>
    /// Aims a two-segment chain: the segment at A0 hangs from its parent (+160) and A1 is its
    /// child. Both get angles at +164 so the chain reaches A1's position; the joint position goes
    /// only into a stack temporary.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801CDAC8_np3(CpuContext c, IMemory m) {
        var a = (PSMemory)m;
        c.SP = c.SP - 56;
        a.WriteU32((c.SP + 40), c.S4);
        c.S4 = c.A0;
        a.WriteU32((c.SP + 36), c.S3);
        c.S3 = c.A1;
        a.WriteU32((c.SP + 52), c.RA);
        a.WriteU32((c.SP + 48), c.S6);
        a.WriteU32((c.SP + 44), c.S5);
        a.WriteU32((c.SP + 32), c.S2);
        a.WriteU32((c.SP + 28), c.S1);
        a.WriteU32((c.SP + 24), c.S0);
        c.S5 = a.ReadU32((c.S4 + 160));
        c.A0 = a.ReadU32((c.S3 + 0));
        c.V0 = 2147942400;
        c.V0 = a.ReadU32((c.V0 - 15432));
        c.V1 = a.ReadU32((c.S5 + 0));
        // When the mirror flag is set dx is negated. ratan2 then gets -dx and dy, and its result,
        // the base angle, is kept in S6.
        c.V0 = a.ReadU16((c.V0 + 20));
        if (c.V0 == 0) {
            c.S1 = c.A0 - c.V1;
        }
        else {
            c.S1 = c.A0 - c.V1;
            c.S1 = 0 - c.S1;
        }
        c.A0 = 0 - c.S1;
        c.V1 = a.ReadU32((c.S3 + 4));
        c.V0 = a.ReadU32((c.S5 + 4));
        // dx and dy are shifted right by 8 before squaring so the squares fit in 32 bits, and
        // SquareRoot0 of their sum is used as the distance d.
        c.S1 = (uint)((int)c.S1 >> 8);
        c.S0 = c.V1 - c.V0;
        c.A1 = c.S0;
        c.RA = 2149374776;
        ratan2(c, m);
        {
            var result = (long)(int)c.S1 * (long)(int)c.S1;
            c.LO = (uint)result;
            c.HI = (uint)(result >> 32);
        }
        c.V1 = c.LO;
        c.S0 = (uint)((int)c.S0 >> 8);
        {
            var result = (long)(int)c.S0 * (long)(int)c.S0;
            c.LO = (uint)result;
            c.HI = (uint)(result >> 32);
        }
        c.S6 = c.V0;
        c.V0 = (uint)(short)a.ReadU16((c.S4 + 158));
        c.A0 = c.LO;
        c.A0 = c.V1 + c.A0;
        c.V1 = (uint)(short)a.ReadU16((c.S3 + 158));
        // Both lengths are scaled by 256 into S2 and S0. If (S2+S0)<<8 is less than d, d is capped
        // to that value.
        c.S2 = c.V0 << 8;
        c.S0 = c.V1 << 8;
        c.RA = 2149374828;
        SquareRoot0(c, m);
        c.S1 = c.V0;
        c.V1 = c.S2 + c.S0;
        c.A0 = c.V1 << 8;
        c.V0 = (uint)((int)c.A0 < (int)c.S1 ? 1 : 0);
        if (c.V0 == 0) {
            {
                var result = (long)(int)c.S1 * (long)(int)c.S2;
                c.LO = (uint)result;
                c.HI = (uint)(result >> 32);
            }
        }
        else {
            {
                var result = (long)(int)c.S1 * (long)(int)c.S2;
                c.LO = (uint)result;
                c.HI = (uint)(result >> 32);
            }
            c.S1 = c.A0;
            {
                var result = (long)(int)c.S1 * (long)(int)c.S2;
                c.LO = (uint)result;
                c.HI = (uint)(result >> 32);
            }
        }
        // Multiplying d by S2 and dividing by S2+S0 splits d in proportion to the first length.
        // Example: lengths 3 and 1 give S2=768 and S0=256; d=512 gives 512*768/1024 = 384.
        c.V0 = c.LO;
        // The divide follows hardware rules. A zero divisor skips the divide, leaves LO holding
        // the product and calls Bios.Break, while INT_MIN divided by -1 gives INT_MIN with
        // remainder 0.
        if (c.V1 != 0) {
            if (c.V0 == 0x80000000u && c.V1 == 0xFFFFFFFF) {
                c.LO = 0x80000000;
                c.HI = 0;
            }
            else {
                c.LO = (uint)((int)c.V0 / (int)c.V1);
                c.HI = (uint)((int)c.V0 % (int)c.V1);
            }
        }
        if (c.V1 == 0) {
            Bios.Break(c, m);
        }
        c.At = 0xFFFFFFFF;
        if (c.V1 != c.At) {
            c.At = 0x80000000;
        }
        else {
            c.At = 0x80000000;
            if (c.V0 == c.At) {
                Bios.Break(c, m);
            }
        }
        // The height is SquareRoot0 of S2 squared minus the split squared, 768^2-384^2 = 442368 in
        // the example. ratan2(height, split) is added to the base angle and stored at +164 of A0.
        c.S1 = c.LO;
        {
            var result = (long)(int)c.S2 * (long)(int)c.S2;
            c.LO = (uint)result;
            c.HI = (uint)(result >> 32);
        }
        c.V0 = c.LO;
        {
            var result = (long)(int)c.S1 * (long)(int)c.S1;
            c.LO = (uint)result;
            c.HI = (uint)(result >> 32);
        }
        c.A0 = c.LO;
        c.A0 = c.V0 - c.A0;
        c.RA = 2149374956;
        SquareRoot0(c, m);
        c.A0 = c.V0;
        c.A1 = c.S1;
        c.RA = 2149374968;
        ratan2(c, m);
        c.A0 = c.S5;
        c.V0 = c.S6 + c.V0;
        a.WriteU16((c.S4 + 164), (ushort)c.V0);
        c.V0 = c.V0 << 16;
        c.A2 = (uint)((int)c.V0 >> 16);
        c.A1 = (uint)(short)a.ReadU16((c.S4 + 158));
        // The elbow is placed into the stack temporary at SP+16, starting from the parent and
        // using the new angle and A0's length. The angle at +164 of A1 is then ratan2 from that
        // elbow to A1's position, mirrored the same way.
        c.A3 = c.SP + 16;
        c.RA = 2149375000;
        func_801CD78C_np3(c, m);
        c.A0 = a.ReadU32((c.S3 + 0));
        c.V0 = 2147942400;
        c.V0 = a.ReadU32((c.V0 - 15432));
        c.V1 = a.ReadU32((c.SP + 16));
        c.V0 = a.ReadU16((c.V0 + 20));
        if (c.V0 == 0) {
            c.S1 = c.A0 - c.V1;
        }
        else {
            c.S1 = c.A0 - c.V1;
            c.S1 = 0 - c.S1;
        }
        c.V0 = a.ReadU32((c.S3 + 4));
        c.A1 = a.ReadU32((c.SP + 20));
        c.A0 = 0 - c.S1;
        c.A1 = c.V0 - c.A1;
        c.RA = 2149375056;
        ratan2(c, m);
        a.WriteU16((c.S3 + 164), (ushort)c.V0);
        c.RA = a.ReadU32((c.SP + 52));
        c.S6 = a.ReadU32((c.SP + 48));
        c.S5 = a.ReadU32((c.SP + 44));
        c.S4 = a.ReadU32((c.SP + 40));
        c.S3 = a.ReadU32((c.SP + 36));
        c.S2 = a.ReadU32((c.SP + 32));
        c.S1 = a.ReadU32((c.SP + 28));
        c.S0 = a.ReadU32((c.SP + 24));
        c.SP = c.SP + 56;
        return;
    }

    /// <summary>
    /// Moves the signed halfword at A0 toward target A1 by step A2. V0 returns 1 when the value
    /// snapped to the target and 0 otherwise.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801CDC80_np3(CpuContext c, IMemory m) {
        var a = (PSMemory)m;
        c.SP = c.SP - 16;
        c.A3 = (uint)(short)a.ReadU16((c.A0 + 0));
        c.T1 = c.A1;
        c.A1 = c.A1 << 16;
        c.A1 = (uint)((int)c.A1 >> 16);
        c.V0 = c.A2 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        // When |current - target| is below the step, the target is written and 1 returned.
        // Example: current 2, target 0 and step 3 snap to 0; current 10 becomes 7 and returns 0.
        c.V1 = c.A3 - c.A1;
        if ((int)c.V1 < 0) {
            c.V1 = 0 - c.V1;
        }
        c.V1 = (uint)((int)c.V1 < (int)c.V0 ? 1 : 0);
        if (c.V1 == 0) {
            c.T0 = c.A3;
        }
        else {
            c.T0 = c.A3;
            a.WriteU16((c.A0 + 0), (ushort)c.T1);
            c.V0 = 1;
            c.SP = c.SP + 16;
            return;
        }
        c.V0 = (uint)((int)c.A1 < (int)c.A3 ? 1 : 0);
        if (c.V0 == 0) {
            c.V0 = c.T0 - c.A2;
        }
        else {
            c.V0 = c.T0 - c.A2;
            a.WriteU16((c.A0 + 0), (ushort)c.V0);
        }
        // The value is read again after any subtraction, and the step is added only when it is
        // below the target. Since the snap test failed, subtracting cannot carry it past the
        // target, so at most one of the two adjustments applies.
        c.V0 = (uint)(short)a.ReadU16((c.A0 + 0));
        c.V1 = c.V0;
        c.V0 = (uint)((int)c.V0 < (int)c.A1 ? 1 : 0);
        if (c.V0 == 0) {
            c.V0 = c.A2 + c.V1;
        }
        else {
            c.V0 = c.A2 + c.V1;
            a.WriteU16((c.A0 + 0), (ushort)c.V0);
        }
        c.V0 = 0;
        c.SP = c.SP + 16;
        return;
    }

    /// <summary>
    /// Finds the signed angle difference from the current angle at +156 to target A1. It stores the
    /// target at +164 and the difference divided by A2 at +166.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801CDD00_np3(CpuContext c, IMemory m) {
        var a = (PSMemory)m;
        c.V0 = a.ReadU16((c.A0 + 156));
        c.T0 = c.A1 - c.V0;
        c.V0 = c.T0 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        // Differences above 2048 lose 4096 and those below -2048 gain 4096, so 4096 acts as a full
        // turn and the result lies in -2048..2048. Example: current 4000 and target 100 give
        // -3900, which wraps to 196; with A2 = 4 the stored value is 49.
        c.V0 = (uint)((int)c.V0 < 2049 ? 1 : 0);
        if (c.V0 != 0) {
            c.A3 = c.T0;
        }
        else {
            c.A3 = c.T0;
            c.A3 = c.T0 - 4096;
        }
        c.V0 = c.A3 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        c.V0 = (uint)((int)c.V0 < -2048 ? 1 : 0);
        if (c.V0 == 0) {
            c.V1 = c.A2 << 16;
        }
        else {
            c.V1 = c.A2 << 16;
            c.A3 = c.A3 + 4096;
        }
        c.V0 = c.A3 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        c.V1 = (uint)((int)c.V1 >> 16);
        // The division truncates toward zero, so 7 divided by 4 gives 1. A zero divisor calls
        // Bios.Break and stores whatever LO already held.
        if (c.V1 != 0) {
            if (c.V0 == 0x80000000u && c.V1 == 0xFFFFFFFF) {
                c.LO = 0x80000000;
                c.HI = 0;
            }
            else {
                c.LO = (uint)((int)c.V0 / (int)c.V1);
                c.HI = (uint)((int)c.V0 % (int)c.V1);
            }
        }
        if (c.V1 == 0) {
            Bios.Break(c, m);
        }
        c.At = 0xFFFFFFFF;
        if (c.V1 != c.At) {
            c.At = 0x80000000;
        }
        else {
            c.At = 0x80000000;
            if (c.V0 == c.At) {
                Bios.Break(c, m);
            }
        }
        c.V0 = c.LO;
        a.WriteU16((c.A0 + 164), (ushort)c.A1);
        a.WriteU16((c.A0 + 166), (ushort)c.V0);
    }
}
