/*
 * Entity update routines and cutscene text-record setup, written as steps on a CPU context:
 * arguments arrive in A0 and A1, results return in V0, and S0–S2 and RA are saved in a stack frame
 * below SP. The three entity methods share one pattern. When the halfword at entity+44 is zero
 * they call InitializeEntity_bo6 and fill fields from tables indexed from the halfword at +48;
 * otherwise they run the per-frame step. The cutscene methods share a global block at 2149384192.
 * SetCutsceneScript_bo6 links a chain of 52-byte records and stores six of their pointers there,
 * and CutsceneUnk4_bo6 later fills one of them after CutsceneUnk3_bo6 clears its row. Each
 * cutscene method first runs PreHook.Run and skips its _Impl body when that returns false.
 */
namespace Recompiled;

using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;

public static partial class SoTN_bo6 {
    /// <summary>
    /// A0 is the entity. When the step halfword at +44 is zero it initializes the entity from a
    /// 20-byte record. It then animates the entity on every call, including the first, using the
    /// record's word at +16.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void BO6_EntityBackgroundBlock(CpuContext c, IMemory m) {
            PSMemory a = (PSMemory)m;
        // 32-byte frame with S0 at +16, S1 at +20 and RA at +24, reloaded before return so the
        // caller's values survive the nested calls.
        c.SP = c.SP - 32u;
        a.WriteU32(c.SP + 20u, c.S1);
        c.S1 = c.A0;
        a.WriteU32(c.SP + 24u, c.RA);
        a.WriteU32(c.SP + 16u, c.S0);
        c.V1 = a.ReadU16(c.S1 + 48u);
        c.A0 = a.ReadU16(c.S1 + 44u);
        // Record address is 2149056512 + 1256 + params*20, built from shifts: 4p + p = 5p, then
        // times 4. Example: params 3 gives offset 60, so the record is at base+1316.
        c.V0 = c.V1 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V1 = 2149056512u;
        c.V1 = c.V1 + 1256u;
        c.S0 = c.V0 + c.V1;
        // A nonzero step skips initialization and goes straight to animation.
        if (c.A0 != 0u) {
            goto L1;
        }
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 1000u;
        c.RA = 2149216432u;
        InitializeEntity_bo6(c, m);
        // Record halfwords 0, 2, 4 and 6 go to entity +84, +36, +90 and +22, and record bytes 8
        // and 10 go to +25 and +24.
        c.V0 = a.ReadU16(c.S0);
        a.WriteU16(c.S1 + 84u, (ushort)(c.V0));
        c.V0 = a.ReadU16(c.S0 + 2u);
        a.WriteU16(c.S1 + 36u, (ushort)(c.V0));
        c.V0 = a.ReadU16(c.S0 + 4u);
        a.WriteU16(c.S1 + 90u, (ushort)(c.V0));
        c.V0 = a.ReadU16(c.S0 + 6u);
        a.WriteU16(c.S1 + 22u, (ushort)(c.V0));
        c.V0 = a.ReadU8(c.S0 + 8u);
        a.WriteU8(c.S1 + 25u, (byte)(c.V0));
        c.V0 = a.ReadU8(c.S0 + 10u);
        a.WriteU8(c.S1 + 24u, (byte)(c.V0));
        // The word at record+12 is copied to +52 only when nonzero, so a zero entry leaves what
        // InitializeEntity_bo6 set.
        c.V0 = a.ReadU32(c.S0 + 12u);
        if (c.V0 == 0u) {
            goto L1;
        }
        a.WriteU32(c.S1 + 52u, c.V0);
        L1:
        c.A0 = a.ReadU32(c.S0 + 16u);
        c.A1 = c.S1;
        c.RA = 2149216536u;
        AnimateEntity_bo6(c, m);
        c.RA = a.ReadU32(c.SP + 24u);
        c.S1 = a.ReadU32(c.SP + 20u);
        c.S0 = a.ReadU32(c.SP + 16u);
        c.SP = c.SP + 32u;
        return;
    }
    /// <summary>
    /// On the first call it initializes the entity and sets +70, +71 and +124 from byte tables. On
    /// later calls, depending on params, it copies four halfwords from a table into the words at
    /// 2147942400+12480 through +12492.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void BO6_EntityLockCamera(CpuContext c, IMemory m) {
            PSMemory a = (PSMemory)m;
        c.SP = c.SP - 32u;
        a.WriteU32(c.SP + 16u, c.S0);
        c.S0 = c.A0;
        a.WriteU32(c.SP + 24u, c.RA);
        a.WriteU32(c.SP + 20u, c.S1);
        // S1 holds params for the whole method, and its low 16 bits index every table below.
        c.S1 = a.ReadU16(c.S0 + 48u);
        c.V0 = a.ReadU16(c.S0 + 44u);
        if (c.V0 == 0u) {
            a.WriteU8(c.S0 + 109u, (byte)(0u));
            goto L2;
        }
        a.WriteU8(c.S0 + 109u, (byte)(0u));
        // Params below 4 go straight to the table write. Params 4 and 5 write only when the word
        // at +12480 is zero. Params 6 takes the bit test below, and params above 6 go to the table
        // write.
        c.V1 = c.S1 & 65535u;
        c.V0 = (uint)((int)c.V1 < 4 ? 1 : 0);
        if (c.V0 != 0u) {
            c.V0 = (uint)((int)c.V1 < 6 ? 1 : 0);
            goto L6;
        }
        c.V0 = (uint)((int)c.V1 < 6 ? 1 : 0);
        if (c.V0 == 0u) {
            goto L1;
        }
        c.V0 = 6u;
        c.V0 = 2147942400u;
        c.V0 = a.ReadU32(c.V0 + 12480u);
        if (c.V0 != 0u) {
            goto L5;
        }
        goto L6;
        L1:
        c.V0 = 6u;
        if (c.V1 != c.V0) {
            goto L6;
        }
        // Params 6: when the value-16 bit of the halfword at 2148073472+29840 is set, it clears
        // +12480, stores 1280 at +12488, increments the step at +44 and returns without the table
        // write. When the bit is clear it falls through to the table write.
        c.V0 = 2148073472u;
        c.V0 = a.ReadU16(c.V0 + 29840u);
        c.V0 = c.V0 & 16u;
        if (c.V0 == 0u) {
            // This 1280 is not kept on this branch, because L6 reloads V0 first.
            c.V0 = 1280u;
            goto L6;
        }
        c.V0 = 1280u;
        c.At = 2147942400u;
        a.WriteU32(c.At + 12480u, 0u);
        c.At = 2147942400u;
        a.WriteU32(c.At + 12488u, c.V0);
        c.V0 = a.ReadU16(c.S0 + 44u);
        c.V0 = c.V0 + 1u;
        a.WriteU16(c.S0 + 44u, (ushort)(c.V0));
        goto L5;
        L6:
        c.V0 = a.ReadU16(c.S0 + 68u);
        if (c.V0 == 0u) {
            goto L5;
        }
        c.RA = 2149216752u;
        GetSideToPlayer_bo6(c, m);
        // The flag at +124, set during initialization, picks the bit of GetSideToPlayer_bo6's
        // result. A nonzero flag tests bit 1 and zero tests bit 0, and either way V1 ends as 0 or
        // 4.
        c.V1 = a.ReadU16(c.S0 + 124u);
        if (c.V1 != 0u) {
            c.V0 = c.V0 & 2u;
            c.V1 = c.V0 << 1;
        } else {
            c.V0 = c.V0 & 1u;
            c.V1 = c.V0 << 2;
        }
        // Halfword index is params*8 plus 0 or 4, so each params owns two sets of four halfwords
        // chosen by side. Example: params 2 with the bit set gives index 20, byte offset 40,
        // reading base+1384 to base+1390.
        c.V0 = c.S1 << 3;
        c.S1 = c.V1 + c.V0;
        c.V0 = c.S1 & 65535u;
        c.V0 = c.V0 << 1;
        c.V1 = 2149056512u;
        c.V1 = c.V1 + 1344u;
        c.V0 = c.V0 + c.V1;
        // The four halfwords are zero-extended and stored as consecutive words at +12480, +12484,
        // +12488 and +12492.
        c.V1 = a.ReadU16(c.V0);
        c.V0 = c.V0 + 2u;
        c.At = 2147942400u;
        a.WriteU32(c.At + 12480u, c.V1);
        c.V1 = a.ReadU16(c.V0);
        c.V0 = c.V0 + 2u;
        c.At = 2147942400u;
        a.WriteU32(c.At + 12484u, c.V1);
        c.V1 = a.ReadU16(c.V0);
        c.At = 2147942400u;
        a.WriteU32(c.At + 12488u, c.V1);
        c.V0 = a.ReadU16(c.V0 + 2u);
        c.At = 2147942400u;
        a.WriteU32(c.At + 12492u, c.V0);
        L5:
        c.RA = a.ReadU32(c.SP + 24u);
        c.S1 = a.ReadU32(c.SP + 20u);
        c.S0 = a.ReadU32(c.SP + 16u);
        c.SP = c.SP + 32u;
        return;
        L2:
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 988u;
        c.RA = 2149216896u;
        InitializeEntity_bo6(c, m);
        c.V1 = c.S1 & 65535u;
        c.At = 2149056512u;
        c.At = c.At + c.V1;
        c.V0 = a.ReadU8(c.At + 1336u);
        // The base+1336 byte is stored into +124 on both paths. When it is zero, +70 gets 16 and
        // +71 gets the base+1328 byte; when nonzero, the two are swapped.
        if (c.V0 != 0u) {
            goto L8;
        }
        a.WriteU16(c.S0 + 124u, (ushort)(c.V0));
        c.V0 = 16u;
        a.WriteU8(c.S0 + 70u, (byte)(c.V0));
        c.At = 2149056512u;
        c.At = c.At + c.V1;
        c.V0 = a.ReadU8(c.At + 1328u);
        a.WriteU8(c.S0 + 71u, (byte)(c.V0));
        goto L5;
        L8:
        a.WriteU16(c.S0 + 124u, (ushort)(c.V0));
        c.At = 2149056512u;
        c.At = c.At + c.V1;
        c.V1 = a.ReadU8(c.At + 1328u);
        c.V0 = 16u;
        a.WriteU8(c.S0 + 71u, (byte)(c.V0));
        a.WriteU8(c.S0 + 70u, (byte)(c.V1));
        goto L5;
    }
    /// <summary>
    /// Variant v is params&gt;&gt;12, so 0 to 15. The first call only initializes. Later calls
    /// animate, and once the halfword at +68 is nonzero they spawn a child entity and hand the
    /// breakable to ReplaceBreakableWithItemDrop_bo6.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityBreakable_bo6(CpuContext c, IMemory m) {
            PSMemory a = (PSMemory)m;
        c.SP = c.SP - 32u;
        a.WriteU32(c.SP + 20u, c.S1);
        c.S1 = c.A0;
        a.WriteU32(c.SP + 28u, c.RA);
        a.WriteU32(c.SP + 24u, c.S2);
        a.WriteU32(c.SP + 16u, c.S0);
        c.V0 = a.ReadU16(c.S1 + 48u);
        c.V1 = a.ReadU16(c.S1 + 44u);
        if (c.V1 != 0u) {
            goto L10;
        }
        c.S0 = c.V0 >> 12;
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 916u;
        c.RA = 2149217200u;
        InitializeEntity_bo6(c, m);
        // Halfword +36 becomes the halfword at 2148073472+29704 minus 20.
        c.V0 = 2148073472u;
        c.V0 = a.ReadU16(c.V0 + 29704u);
        c.V0 = c.V0 - 20u;
        a.WriteU16(c.S1 + 36u, (ushort)(c.V0));
        // Per-variant tables: the byte at base+1536+v goes to +24, the byte at base+1504+v to +71,
        // and the halfword at base+1520+2v to +84. Example: v=3 reads base+1539, base+1507 and
        // base+1526.
        c.V0 = c.S0 & 65535u;
        c.At = 2149056512u;
        c.At = c.At + c.V0;
        c.V1 = a.ReadU8(c.At + 1536u);
        a.WriteU8(c.S1 + 24u, (byte)(c.V1));
        c.At = 2149056512u;
        c.At = c.At + c.V0;
        c.V1 = a.ReadU8(c.At + 1504u);
        c.V0 = c.V0 << 1;
        a.WriteU8(c.S1 + 71u, (byte)(c.V1));
        c.At = 2149056512u;
        c.At = c.At + c.V0;
        c.V0 = a.ReadU16(c.At + 1520u);
        a.WriteU16(c.S1 + 84u, (ushort)(c.V0));
        L9:
        c.RA = a.ReadU32(c.SP + 28u);
        c.S2 = a.ReadU32(c.SP + 24u);
        c.S1 = a.ReadU32(c.SP + 20u);
        c.S0 = a.ReadU32(c.SP + 16u);
        c.SP = c.SP + 32u;
        return;
        L10:
        c.S0 = c.V0 >> 12;
        // S2 keeps v because S0 is reused for the child entity.
        c.S2 = c.S0 & 65535u;
        c.V0 = c.S2 << 2;
        c.At = 2149056512u;
        c.At = c.At + c.V0;
        // Animation pointer is read from the word table at base+1472 + 4v.
        c.A0 = a.ReadU32(c.At + 1472u);
        c.A1 = c.S1;
        c.RA = 2149217076u;
        AnimateEntity_bo6(c, m);
        c.V0 = a.ReadU16(c.S1 + 68u);
        if (c.V0 == 0u) {
            goto L9;
        }
        // Indirect call through the function pointer stored at 2147745792-14372, with argument
        // 1588.
        c.V0 = 2147745792u;
        c.V0 = a.ReadU32(c.V0 - 14372u);
        c.A0 = 1588u;
        c.RA = 2149217112u;
        Dispatcher.Call(c, m, c.V0);
        // AllocEntity_bo6 gets two bounds 6016 bytes apart. A zero result skips the child setup.
        c.A0 = 2148007936u;
        c.A0 = c.A0 - 10152u;
        c.A1 = c.A0 + 6016u;
        c.RA = 2149217128u;
        AllocEntity_bo6(c, m);
        c.S0 = c.V0;
        if (c.S0 == 0u) {
            goto L11;
        }
        c.A0 = 2u;
        c.A1 = c.S0;
        c.RA = 2149217148u;
        // Call by address with A0=2 and the child in A1. The child's +48 then gets the byte at
        // base+1512+v.
        Dispatcher.Call(c, m, 2149237196u);
        c.At = 2149056512u;
        c.At = c.At + c.S2;
        c.V0 = a.ReadU8(c.At + 1512u);
        a.WriteU16(c.S0 + 48u, (ushort)(c.V0));
        goto L12;
        L11:
        c.A0 = 2u;
        L12:
        c.A0 = c.S1;
        c.RA = 2149217176u;
        ReplaceBreakableWithItemDrop_bo6(c, m);
        goto L9;
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void CutsceneUnk1_bo6(CpuContext c, IMemory m) {
        if (!PreHook.Run(Translation.ScriptFunctions_bo6.CutsceneUnk1_bo6, c, m)) { return; }
        CutsceneUnk1_bo6_Impl(c, m);
    }
    /// <summary>
    /// Leaf with no frame. It sets the block B=2149384192 as follows: +4382 and +4384 to 258, +4386
    /// and +4390 to 0, bytes +4394 to 0 and +4395 to 8, and +4378 to the halfword at +4380 plus 20.
    /// Example: 100 at +4380 gives 120.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void CutsceneUnk1_bo6_Impl(CpuContext c, IMemory m) {
            PSMemory a = (PSMemory)m;
        c.V0 = 258u;
        c.At = 2149384192u;
        a.WriteU16(c.At + 4384u, (ushort)(c.V0));
        c.At = 2149384192u;
        a.WriteU16(c.At + 4382u, (ushort)(c.V0));
        c.V0 = 2149384192u;
        c.V0 = a.ReadU16(c.V0 + 4380u);
        c.V1 = 8u;
        c.At = 2149384192u;
        a.WriteU16(c.At + 4386u, (ushort)(0u));
        c.At = 2149384192u;
        a.WriteU16(c.At + 4390u, (ushort)(0u));
        c.At = 2149384192u;
        a.WriteU8(c.At + 4394u, (byte)(0u));
        c.At = 2149384192u;
        a.WriteU8(c.At + 4395u, (byte)(c.V1));
        c.V0 = c.V0 + 20u;
        c.At = 2149384192u;
        a.WriteU16(c.At + 4378u, (ushort)(c.V0));
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void SetCutsceneScript_bo6(CpuContext c, IMemory m) {
        if (!PreHook.Run(Translation.ScriptFunctions_bo6.SetCutsceneScript_bo6, c, m)) { return; }
        SetCutsceneScript_bo6_Impl(c, m);
    }
    /// <summary>
    /// A0 is stored at B+4372. V0 returns 1 on success and 0 when the indirect call yields -1.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void SetCutsceneScript_bo6_Impl(CpuContext c, IMemory m) {
            PSMemory a = (PSMemory)m;
        c.SP = c.SP - 32u;
        a.WriteU32(c.SP + 20u, c.S1);
        c.S1 = c.A0;
        c.A0 = 6u;
        c.V0 = 2147745792u;
        // Calls the function pointer stored at 2147745792-14408 with A0=6 and A1=7. Its low 16
        // bits are sign-extended, so 65535 compares equal to -1.
        c.V0 = a.ReadU32(c.V0 - 14408u);
        c.A1 = 7u;
        a.WriteU32(c.SP + 24u, c.RA);
        a.WriteU32(c.SP + 16u, c.S0);
        c.RA = 2149217436u;
        Dispatcher.Call(c, m, c.V0);
        c.S0 = 2149384192u;
        c.S0 = c.S0 + 4428u;
        c.V0 = c.V0 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        c.V1 = 4294967295u;
        if (c.V0 != c.V1) {
            goto L13;
        }
        // Failure path: the slot at B+4428 ends at 0 and V0 is 0.
        a.WriteU32(c.S0, c.V0);
        a.WriteU32(c.S0, 0u);
        c.V0 = 0;
        goto L14;
        L13:
        a.WriteU32(c.S0, c.V0);
        c.At = 2149384192u;
        a.WriteU32(c.At + 4372u, c.S1);
        c.At = 2149384192u;
        a.WriteU16(c.At + 4432u, (ushort)(0u));
        c.At = 2149384192u;
        a.WriteU32(c.At + 4424u, c.V1);
        c.At = 2149384192u;
        a.WriteU32(c.At + 4420u, c.V1);
        c.RA = 2149217516u;
        CutsceneUnk1_bo6(c, m);
        // Record address is 2148007936 + 28652 + index*52, built as 2i+i = 3i, times 4 = 12i, plus
        // i = 13i, times 4 = 52i. Example: index 2 gives offset 104.
        c.V1 = a.ReadU32(c.S0);
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V1 = 2148007936u;
        c.V1 = c.V1 + 28652u;
        c.V0 = c.V0 + c.V1;
        c.At = 2149384192u;
        a.WriteU32(c.At + 4396u, c.V0);
        // Follows each record's first word as the next pointer. It stores six successive record
        // pointers at B+4396 through B+4416 and sets halfword +50 to 8 on each.
        c.V1 = a.ReadU32(c.V0);
        c.A2 = 8u;
        a.WriteU16(c.V0 + 50u, (ushort)(c.A2));
        c.At = 2149384192u;
        a.WriteU32(c.At + 4400u, c.V1);
        c.V0 = a.ReadU32(c.V1);
        a.WriteU16(c.V1 + 50u, (ushort)(c.A2));
        c.At = 2149384192u;
        a.WriteU32(c.At + 4404u, c.V0);
        c.V1 = a.ReadU32(c.V0);
        a.WriteU16(c.V0 + 50u, (ushort)(c.A2));
        c.At = 2149384192u;
        a.WriteU32(c.At + 4408u, c.V1);
        c.A0 = a.ReadU32(c.V1);
        a.WriteU16(c.V1 + 50u, (ushort)(c.A2));
        c.At = 2149384192u;
        a.WriteU32(c.At + 4412u, c.A0);
        c.A1 = a.ReadU32(c.A0);
        c.V0 = 1u;
        a.WriteU16(c.A0 + 50u, (ushort)(c.A2));
        c.At = 2149384192u;
        a.WriteU32(c.At + 4416u, c.A1);
        c.V1 = a.ReadU32(c.A1);
        c.A0 = 4u;
        // Sixth record's byte +7 is 4. The seventh gets byte +7 = 3, bytes +4, +16, +28 and +40 =
        // 255 with the two bytes after each zeroed, halfwords +8 and +32 = 4, +20 and +44 = 248,
        // and +38 = 509.
        a.WriteU8(c.A1 + 7u, (byte)(c.A0));
        c.A0 = 3u;
        a.WriteU16(c.A1 + 50u, (ushort)(c.A2));
        c.A1 = 255u;
        a.WriteU8(c.V1 + 7u, (byte)(c.A0));
        c.A0 = 4u;
        a.WriteU8(c.V1 + 40u, (byte)(c.A1));
        a.WriteU8(c.V1 + 28u, (byte)(c.A1));
        a.WriteU8(c.V1 + 16u, (byte)(c.A1));
        a.WriteU8(c.V1 + 4u, (byte)(c.A1));
        a.WriteU8(c.V1 + 41u, (byte)(0u));
        a.WriteU8(c.V1 + 29u, (byte)(0u));
        a.WriteU8(c.V1 + 17u, (byte)(0u));
        a.WriteU8(c.V1 + 5u, (byte)(0u));
        a.WriteU8(c.V1 + 42u, (byte)(0u));
        a.WriteU8(c.V1 + 30u, (byte)(0u));
        a.WriteU8(c.V1 + 18u, (byte)(0u));
        a.WriteU8(c.V1 + 6u, (byte)(0u));
        a.WriteU16(c.V1 + 32u, (ushort)(c.A0));
        a.WriteU16(c.V1 + 8u, (ushort)(c.A0));
        c.A0 = 248u;
        a.WriteU16(c.V1 + 44u, (ushort)(c.A0));
        a.WriteU16(c.V1 + 20u, (ushort)(c.A0));
        c.A0 = 509u;
        a.WriteU16(c.V1 + 38u, (ushort)(c.A0));
        a.WriteU16(c.V1 + 50u, (ushort)(c.A2));
        // Eighth record: byte +7 = 1, +8 = 3, +10 = 47, byte +13 = 74, bytes +4 to +6 = 255 (A1
        // still holds 255) and +38 = 508.
        c.V1 = a.ReadU32(c.V1);
        c.A0 = 1u;
        a.WriteU8(c.V1 + 7u, (byte)(c.A0));
        c.A0 = 3u;
        a.WriteU16(c.V1 + 8u, (ushort)(c.A0));
        c.A0 = 47u;
        a.WriteU16(c.V1 + 10u, (ushort)(c.A0));
        c.A0 = 74u;
        a.WriteU8(c.V1 + 13u, (byte)(c.A0));
        c.A0 = 508u;
        a.WriteU8(c.V1 + 6u, (byte)(c.A1));
        a.WriteU8(c.V1 + 5u, (byte)(c.A1));
        a.WriteU8(c.V1 + 4u, (byte)(c.A1));
        a.WriteU16(c.V1 + 38u, (ushort)(c.A0));
        a.WriteU16(c.V1 + 50u, (ushort)(c.A2));
        L14:
        c.RA = a.ReadU32(c.SP + 24u);
        c.S1 = a.ReadU32(c.SP + 20u);
        c.S0 = a.ReadU32(c.SP + 16u);
        c.SP = c.SP + 32u;
        return;
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void CutsceneUnk3_bo6(CpuContext c, IMemory m) {
        if (!PreHook.Run(Translation.ScriptFunctions_bo6.CutsceneUnk3_bo6, c, m)) { return; }
        CutsceneUnk3_bo6_Impl(c, m);
    }
    /// <summary>
    /// Clears a 64×12 rectangle at x 256 and y 384 + 12*row, where row is A0 sign-extended from 16
    /// bits. Row 2 gives y 408. The four halfwords are built at SP+16 and passed by address to
    /// ClearImage with A1 to A3 zero.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void CutsceneUnk3_bo6_Impl(CpuContext c, IMemory m) {
            PSMemory a = (PSMemory)m;
        c.SP = c.SP - 32u;
        c.V0 = 256u;
        c.A0 = c.A0 << 16;
        c.A0 = (uint)((int)c.A0 >> 16);
        a.WriteU16(c.SP + 16u, (ushort)(c.V0));
        c.V0 = c.A0 << 1;
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + 384u;
        a.WriteU16(c.SP + 18u, (ushort)(c.V0));
        c.V0 = 64u;
        a.WriteU16(c.SP + 20u, (ushort)(c.V0));
        c.V0 = 12u;
        c.A0 = c.SP + 16u;
        c.A1 = 0u;
        c.A2 = 0u;
        c.A3 = 0u;
        a.WriteU32(c.SP + 24u, c.RA);
        a.WriteU16(c.SP + 22u, (ushort)(c.V0));
        c.RA = 2149217928u;
        Recompiled.SoTN_main.ClearImage(c, m);
        c.RA = a.ReadU32(c.SP + 24u);
        c.SP = c.SP + 32u;
        return;
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void CutsceneUnk4_bo6(CpuContext c, IMemory m) {
        if (!PreHook.Run(Translation.ScriptFunctions_bo6.CutsceneUnk4_bo6, c, m)) { return; }
        CutsceneUnk4_bo6_Impl(c, m);
    }
    /// <summary>
    /// Row n is the signed halfword at B+4386. It clears that row through CutsceneUnk3_bo6, then
    /// fills the record whose pointer SetCutsceneScript_bo6 stored for that row.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void CutsceneUnk4_bo6_Impl(CpuContext c, IMemory m) {
            PSMemory a = (PSMemory)m;
        c.SP = c.SP - 24u;
        a.WriteU32(c.SP + 16u, c.S0);
        c.S0 = 2149384192u;
        c.S0 = c.S0 + 4386u;
        a.WriteU32(c.SP + 20u, c.RA);
        c.A0 = (unchecked((uint)(short)a.ReadU16(c.S0)));
        c.RA = 2149217976u;
        CutsceneUnk3_bo6(c, m);
        // n is re-read after the call. The slot is B+4386 + 4n + 10, which equals B+4396 + 4n.
        c.V0 = (unchecked((uint)(short)a.ReadU16(c.S0)));
        c.V0 = c.V0 << 2;
        c.V0 = c.S0 + c.V0;
        c.V1 = a.ReadU32(c.V0 + 10u);
        c.V0 = 20u;
        // Record fields: +26 = 20, +14 from B+4392, +10 from B+4378, +8 = B+4376 plus 4, bytes +24
        // = 192, +25 = 12 and +12 = 0, +38 = 511 and +50 = 0.
        a.WriteU16(c.V1 + 26u, (ushort)(c.V0));
        c.V0 = 2149384192u;
        c.V0 = a.ReadU16(c.V0 + 4392u);
        a.WriteU16(c.V1 + 14u, (ushort)(c.V0));
        c.V0 = 2149384192u;
        c.V0 = a.ReadU16(c.V0 + 4378u);
        a.WriteU8(c.V1 + 12u, (byte)(0u));
        a.WriteU16(c.V1 + 10u, (ushort)(c.V0));
        c.V0 = 2149384192u;
        c.V0 = a.ReadU16(c.V0 + 4376u);
        c.V0 = c.V0 + 4u;
        a.WriteU16(c.V1 + 8u, (ushort)(c.V0));
        c.A0 = (unchecked((uint)(short)a.ReadU16(c.S0)));
        c.V0 = 192u;
        a.WriteU8(c.V1 + 24u, (byte)(c.V0));
        c.V0 = 12u;
        a.WriteU8(c.V1 + 25u, (byte)(c.V0));
        c.V0 = 511u;
        a.WriteU16(c.V1 + 38u, (ushort)(c.V0));
        a.WriteU16(c.V1 + 50u, (ushort)(0u));
        // Byte +13 = 12n - 128 truncated, which equals (384 + 12n) mod 256, the low byte of the y
        // that CutsceneUnk3_bo6 cleared. Example: n=1 gives -116, stored as 140.
        c.V0 = c.A0 << 1;
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 - 128u;
        a.WriteU8(c.V1 + 13u, (byte)(c.V0));
        c.RA = a.ReadU32(c.SP + 20u);
        c.S0 = a.ReadU32(c.SP + 16u);
        c.SP = c.SP + 24u;
        return;
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void DrawCutsceneActorName_bo6(CpuContext c, IMemory m) {
        if (!PreHook.Run(Translation.ScriptFunctions_bo6.DrawCutsceneActorName_bo6, c, m)) { return; }
        DrawCutsceneActorName_bo6_Impl(c, m);
    }
    /// <summary>
    /// A0 picks the string through the word table at base+1724 + 4*A0. A1 is the entity, and it is
    /// destroyed when the indirect call yields -1.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void DrawCutsceneActorName_bo6_Impl(CpuContext c, IMemory m) {
            PSMemory a = (PSMemory)m;
        c.SP = c.SP - 32u;
        a.WriteU32(c.SP + 20u, c.S1);
        c.S1 = c.A1;
        a.WriteU32(c.SP + 16u, c.S0);
        c.S0 = c.A0;
        c.V0 = c.S0 & 65535u;
        c.V0 = c.V0 << 2;
        c.A1 = 0u;
        a.WriteU32(c.SP + 24u, c.RA);
        c.At = 2149056512u;
        c.At = c.At + c.V0;
        c.A2 = a.ReadU32(c.At + 1724u);
        c.V0 = 255u;
        // Counting pass: a 255 byte also consumes the next byte, and 255 followed by 0 ends the
        // string. Other zero bytes are skipped uncounted, and each nonzero byte adds one,
        // including the byte after a 255. Example: 65, 0, 66, 255, 0 counts 2.
        for (;;) {
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            c.V1 = a.ReadU8(c.A2);
            c.A2 = c.A2 + 1u;
            if (c.V1 == c.V0) {
                c.V1 = a.ReadU8(c.A2);
                c.A2 = c.A2 + 1u;
                if (c.V1 == 0u) {
                    break;
                }
            }
            if (c.V1 != 0u) {
                c.A1 = c.A1 + 1u;
            }
        }
        // Same function pointer as in SetCutsceneScript_bo6, with A0=6 but with the count as A1.
        c.A0 = 6u;
        c.V0 = 2147745792u;
        c.V0 = a.ReadU32(c.V0 - 14408u);
        c.A1 = c.A1 & 65535u;
        c.RA = 2149218252u;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = c.V0 << 16;
        c.A1 = (uint)((int)c.V0 >> 16);
        c.V0 = 4294967295u;
        if (c.A1 != c.V0) {
            goto L19;
        }
        c.V0 = c.A1 << 1;
        c.A0 = c.S1;
        c.RA = 2149218280u;
        DestroyEntity_bo6(c, m);
        goto L20;
        L19:
        c.V0 = c.A1 << 1;
        c.V0 = c.V0 + c.A1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.A1;
        c.V0 = c.V0 << 2;
        c.V1 = 2148007936u;
        c.V1 = c.V1 + 28652u;
        c.A0 = c.V0 + c.V1;
        c.V1 = 2149384192u;
        c.V1 = c.V1 + 4424u;
        c.V0 = c.S0 & 65535u;
        c.V0 = c.V0 << 2;
        a.WriteU32(c.V1, c.A1);
        c.At = 2149056512u;
        c.At = c.At + c.V0;
        c.A2 = a.ReadU32(c.At + 1724u);
        if (c.A0 != 0u) {
            goto L21;
        }
        c.A3 = 56u;
        goto L20;
        L21:
        c.A3 = 56u;
        c.T4 = 6u;
        c.T3 = 30u;
        c.T2 = 406u;
        c.T1 = 511u;
        c.A1 = 8u;
        // T0 is B+4380. Its halfword plus 6 becomes each record's +10.
        c.T0 = c.V1 - 44u;
        // Layout pass: it ends when a record's next pointer is zero, not at the string's end
        // marker. x in A3 starts at 56 and gains 8 per nonzero byte. A zero byte adds 4 and uses
        // no record.
        do {
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            c.V1 = a.ReadU8(c.A2);
            c.A2 = c.A2 + 1u;
            if (c.V1 == 0u) {
                c.A3 = c.A3 + 4u;
                continue;
            }
            // Record +12 = low four bits × 8 and +13 = high four bits × 8; byte 35 gives 24 and
            // 16. The rest is fixed: +7 = 6, +26 = 30, +14 = 406, 8×8 size at +24/+25, +38 = 511
            // and +50 = 8.
            c.V0 = c.V1 & 15u;
            c.V0 = c.V0 << 3;
            a.WriteU8(c.A0 + 12u, (byte)(c.V0));
            c.V0 = c.V1 & 240u;
            c.V0 = c.V0 >> 1;
            a.WriteU8(c.A0 + 7u, (byte)(c.T4));
            a.WriteU16(c.A0 + 26u, (ushort)(c.T3));
            a.WriteU16(c.A0 + 14u, (ushort)(c.T2));
            a.WriteU8(c.A0 + 13u, (byte)(c.V0));
            a.WriteU8(c.A0 + 25u, (byte)(c.A1));
            a.WriteU8(c.A0 + 24u, (byte)(c.A1));
            a.WriteU16(c.A0 + 38u, (ushort)(c.T1));
            a.WriteU16(c.A0 + 50u, (ushort)(c.A1));
            a.WriteU16(c.A0 + 8u, (ushort)(c.A3));
            c.V0 = a.ReadU16(c.T0);
            c.A3 = c.A3 + 8u;
            c.V0 = c.V0 + 6u;
            a.WriteU16(c.A0 + 10u, (ushort)(c.V0));
            c.A0 = a.ReadU32(c.A0);
        } while (c.A0 != 0u);
        L20:
        c.RA = a.ReadU32(c.SP + 24u);
        c.S1 = a.ReadU32(c.SP + 20u);
        c.S0 = a.ReadU32(c.SP + 16u);
        c.SP = c.SP + 32u;
        return;
    }
}
