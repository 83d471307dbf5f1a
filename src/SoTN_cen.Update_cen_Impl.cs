/*
 * Two update passes over one array of 188-byte records in emulated memory, plus a wrapper that is
 * gated by a hook. Update_cen_Impl first counts down 32 halfword timers and a word timer that
 * fires a callback when it expires. It then walks the records, destroying some, animating others,
 * and dispatching each record's update routine unless a visibility, hit-timer or pause rule skips
 * it. UpdateStageEntities_cen does the same walk with only the animation step. Both save and
 * restore RA and S registers in a stack frame on CpuContext, and keep S0 at S1+72 so that
 * S0-relative offsets name record fields.
 */
using System.Runtime.CompilerServices;
using ZalriVel;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
namespace Recompiled
{
public static partial class SoTN_cen
{
    /// <summary>
    /// Timers run first and then the record walk. Because S0 is always S1+72, an access such as
    /// S0-32 is record offset 40.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void Update_cen_Impl(CpuContext c, IMemory m) {
        PSMemory pm = (PSMemory)m;
        c.SP = (c.SP - 40u);
        // A0 is the timer index and A2 is the base of a 32-entry halfword array. A1 is 0xFFFF, so
        // adding it and storing 16 bits decrements a halfword by one.
        c.A0 = 0u;
        c.A2 = 0x801A0000u;
        c.A2 = (c.A2 - 11220u);
        c.A1 = 65535u;
        pm.WriteU32((c.SP + 32u), c.RA);
        pm.WriteU32((c.SP + 28u), c.S1);
        pm.WriteU32((c.SP + 24u), c.S0);
        c.V0 = (c.A0 << 16);
    TimerLoop:
        Interrupts.Poll(c, m);
        // Shifting left 16 and then arithmetic right 15 gives the index times 2, sign-extended
        // from 16 bits. For example, i=5 gives byte offset 10.
        c.V0 = (uint)((int)c.V0 >> 15);
        c.V1 = (c.V0 + c.A2);
        c.V0 = pm.ReadU16(c.V1);
        // Zero timers are left untouched so they never wrap to 0xFFFF.
        if (c.V0 == 0u) { c.V0 = (c.A0 + 1u); goto TimerNext; }
        c.V0 = (c.A0 + 1u);
        c.V0 = pm.ReadU16(c.V1);
        c.V0 = (c.V0 + c.A1);
        pm.WriteU16(c.V1, (ushort)c.V0);
        c.V0 = (c.A0 + 1u);
    TimerNext:
        c.A0 = c.V0;
        c.V0 = (c.V0 << 16);
        c.V0 = (uint)((int)c.V0 >> 16);
        // The loop continues while the index, as a signed halfword, is below 32, so indices 0 to
        // 31 are visited.
        c.V0 = ((int)c.V0 < 32) ? 1u : 0u;
        if (c.V0 != 0u) { c.V0 = (c.A0 << 16); goto TimerLoop; }
        c.V0 = (c.A0 << 16);
        c.V1 = 0x80090000u;
        c.V1 = (c.V1 + 29712u);
        c.V0 = pm.ReadU32(c.V1);
        // A zero word here means idle and is not written. Otherwise the word is decremented, and
        // only the step that reaches zero calls the pointer at 0x80040000-14412 with A0 set to the
        // word at 0x80090000+29716.
        if (c.V0 == 0u) { c.V0 = (c.V0 - 1u); goto EntitiesStart; }
        c.V0 = (c.V0 - 1u);
        pm.WriteU32(c.V1, c.V0);
        if (c.V0 != 0u) goto EntitiesStart;
        c.A0 = 0x80090000u;
        c.A0 = pm.ReadU32(c.A0 + 29716u);
        c.V0 = 0x80040000u;
        c.V0 = pm.ReadU32(c.V0 - 14412u);
        c.RA = 0x80190F20u;
        Dispatcher.Call(c, m, c.V0);
    // Records run from 0x800762D8 up to, but not including, 0x8007EFD8 in 188-byte steps, which is
    // 36096/188 = 192 records.
    EntitiesStart:
        c.S1 = 0x80070000u;
        c.S1 = (c.S1 + 25304u);
        c.V0 = 0x80080000u;
        c.V0 = (c.V0 - 4136u);
        c.V0 = (uint)(c.S1 < c.V0 ? 1 : 0);
        c.S0 = (c.S1 + 72u);
        if (c.V0 == 0u) goto Epilogue;
    EntityLoop:
        Interrupts.Poll(c, m);
        // A zero update pointer at offset 40 skips the record entirely.
        c.V0 = pm.ReadU32(c.S0 - 32u);
        if (c.V0 == 0u) goto NextEntity;
        // A zero halfword at offset 44 bypasses every bounds, animation and gating test.
        c.V0 = pm.ReadU16(c.S0 - 28u);
        if (c.V0 == 0u) goto CallUpdate;
        c.A1 = pm.ReadU32(c.S0 - 20u);
        // A1 keeps the flags word at offset 52 for the whole iteration. The bounds tests run only
        // when bit 31 is set.
        if ((int)c.A1 < 0) goto CheckBounds;
        c.V0 = 0x02000000u;
        goto CheckRange;
    CheckBounds:
        c.V0 = 0x02000000u;
        c.V0 = 0x40000000u;
        c.V0 = (c.A1 & c.V0);
        c.A0 = pm.ReadU16(c.S0 - 70u);
        c.V1 = pm.ReadU16(c.S0 - 66u);
        // Bit 30 selects the narrow window. Adding 64 and masking to 16 bits turns a signed range
        // test into one unsigned compare: offset 2 must be in -64..320 and offset 6 in -64..288.
        // For example, 0xFFC0 becomes 0 and passes, while 321 becomes 385 and fails.
        if (c.V0 == 0u) goto CheckWideBounds;
        c.V0 = (c.A0 + 64u);
        c.V0 = (c.V0 & 65535u);
        c.V0 = (uint)(c.V0 < 385u ? 1 : 0);
        if (c.V0 == 0u) { c.V0 = (c.V1 + 64u); goto Destroy; }
        c.V0 = (c.V1 + 64u);
        c.V0 = (c.V0 & 65535u);
        c.V0 = (uint)(c.V0 < 353u ? 1 : 0);
        if (c.V0 != 0u) { c.V0 = 0x02000000u; goto CheckRange; }
        c.V0 = 0x02000000u;
        goto Destroy;
    CheckWideBounds:
        c.V0 = (c.A0 + 128u);
        c.V0 = (c.V0 & 65535u);
        c.V0 = (uint)(c.V0 < 513u ? 1 : 0);
        if (c.V0 == 0u) { c.V0 = (c.V1 + 128u); goto Destroy; }
        c.V0 = (c.V1 + 128u);
        c.V0 = (c.V0 & 65535u);
        c.V0 = (uint)(c.V0 < 481u ? 1 : 0);
        if (c.V0 == 0u) { c.V0 = 0x02000000u; goto Destroy; }
        c.V0 = 0x02000000u;
    // With flag 0x02000000 set, the record is destroyed when its offset-6 halfword plus the
    // halfword at 0x80070000+12434 exceeds the halfword at 0x80070000+12456 times 256 plus 128,
    // compared as signed halfwords. A factor of 1 gives a limit of 384, so a sum of 400 destroys
    // the record.
    CheckRange:
        c.V0 = (c.A1 & c.V0);
        if (c.V0 == 0u) { c.V0 = (c.A1 & 15u); goto Animate; }
        c.V0 = (c.A1 & 15u);
        c.V0 = pm.ReadU16(c.S0 - 66u);
        c.A0 = 0x80070000u;
        c.A0 = pm.ReadU16(c.A0 + 12434u);
        c.V1 = 0x80070000u;
        c.V1 = pm.ReadU16(c.V1 + 12456u);
        c.V0 = (c.V0 + c.A0);
        c.V1 = (c.V1 << 8);
        c.V1 = (c.V1 + 128u);
        c.V0 = (c.V0 << 16);
        c.V0 = (uint)((int)c.V0 >> 16);
        c.V1 = (c.V1 << 16);
        c.V1 = (uint)((int)c.V1 >> 16);
        c.V1 = ((int)c.V1 < (int)c.V0) ? 1u : 0u;
        if (c.V1 == 0u) { c.V0 = (c.A1 & 15u); goto Animate; }
        c.V0 = (c.A1 & 15u);
    // S1 is advanced here and control joins at CheckEnd, skipping the advance in NextEntity so the
    // record is stepped past once.
    Destroy:
        c.A0 = c.S1;
        c.RA = 0x80191020u;
        DestroyEntity_cen(c, m);
        c.S1 = (c.S1 + 188u);
        goto CheckEnd;
    // V0 holds the low nibble of the flags, which acts as a countdown while it is nonzero.
    Animate:
        c.V1 = (c.A1 & 1u);
        if (c.V0 == 0u) goto CheckVisibility;
        // The byte offset into the table at 0x80180000+1976 is ((byte at offset 73)*2 + flag bit
        // 0)*2. For example, 3 with bit 0 set reads offset 14. The halfword read is stored at
        // offset 22.
        c.V0 = pm.ReadU8(c.S0 + 1u);
        c.V0 = (c.V0 << 1);
        c.V0 = (c.V0 | c.V1);
        c.V0 = (c.V0 << 1);
        c.V1 = pm.ReadU32(c.S0 - 20u);
        c.At = 0x80180000u;
        c.At = (c.At + c.V0);
        c.V0 = pm.ReadU16(c.At + 1976u);
        // Because the nibble is nonzero, subtracting 1 from the whole word never borrows into the
        // upper flags. When the nibble reaches zero, offset 106 is moved into offset 22 and then
        // cleared.
        c.V1 = (c.V1 - 1u);
        pm.WriteU32(c.S0 - 20u, c.V1);
        c.V1 = (c.V1 & 15u);
        pm.WriteU16(c.S0 - 50u, (ushort)c.V0);
        if (c.V1 != 0u) goto CheckVisibility;
        c.V0 = pm.ReadU16(c.S0 + 34u);
        pm.WriteU16(c.S0 + 34u, (ushort)0);
        pm.WriteU16(c.S0 - 50u, (ushort)c.V0);
    // With 0x20000000 set and 0x10000000 clear, a record outside the narrow window skips its
    // update but is not destroyed. A1 still holds the flags as they were before the decrement.
    CheckVisibility:
        c.V0 = 0x20000000u;
        c.V0 = (c.A1 & c.V0);
        if (c.V0 == 0u) { c.V0 = 0x10000000u; goto CheckHitTimer; }
        c.V0 = 0x10000000u;
        c.V0 = (c.A1 & c.V0);
        if (c.V0 != 0u) goto CheckHitTimer;
        c.V0 = pm.ReadU16(c.S0 - 70u);
        c.V0 = (c.V0 + 64u);
        c.V0 = (c.V0 & 65535u);
        c.V0 = (uint)(c.V0 < 385u ? 1 : 0);
        if (c.V0 == 0u) goto NextEntity;
        c.V0 = pm.ReadU16(c.S0 - 66u);
        c.V0 = (c.V0 + 64u);
        c.V0 = (c.V0 & 65535u);
        c.V0 = (uint)(c.V0 < 353u ? 1 : 0);
        if (c.V0 == 0u) goto NextEntity;
    // While the signed halfword at offset 88 was nonzero, it is decremented and the update is
    // skipped unless flag 0x00100000 is set.
    CheckHitTimer:
        c.V0 = (uint)(short)pm.ReadU16(c.S0 + 16u);
        c.V1 = c.V0;
        if (c.V0 == 0u) goto CheckPause;
        c.V0 = (c.V1 - 1u);
        pm.WriteU16(c.S0 + 16u, (ushort)c.V0);
        c.V0 = 0x00100000u;
        c.V0 = (c.A1 & c.V0);
        if (c.V0 == 0u) goto NextEntity;
    // If the word at 0x80090000+29692 is nonzero, records with 0x2000 or 0x100 update as usual.
    // Records with only 0x200 update when the low two bits at 0x80040000-14140 are zero, and all
    // others are skipped.
    CheckPause:
        c.V0 = 0x80090000u;
        c.V0 = pm.ReadU32(c.V0 + 29692u);
        if (c.V0 == 0u) { c.V0 = (c.A1 & 8448u); goto CallUpdate; }
        c.V0 = (c.A1 & 8448u);
        if (c.V0 != 0u) { c.V0 = (c.A1 & 512u); goto CallUpdate; }
        c.V0 = (c.A1 & 512u);
        if (c.V0 == 0u) goto NextEntity;
        c.V0 = 0x80040000u;
        c.V0 = pm.ReadU32(c.V0 - 14140u);
        c.V0 = (c.V0 & 3u);
        if (c.V0 != 0u) goto NextEntity;
    CallUpdate:
        c.V0 = pm.ReadU32(c.S0 - 32u);
        // The record address is published to 0x80070000-15432 and passed in A0. The loop relies on
        // S0 and S1 surviving the call.
        c.At = 0x80070000u;
        pm.WriteU32(c.At - 15432u, c.S1);
        c.A0 = c.S1;
        c.RA = 0x80191140u;
        Dispatcher.Call(c, m, c.V0);
        // After the update, offset 68 and offset 72 are cleared.
        pm.WriteU16(c.S0 - 4u, (ushort)0);
        pm.WriteU8(c.S0, (byte)0);
    NextEntity:
        c.S1 = (c.S1 + 188u);
    CheckEnd:
        c.V0 = 0x80080000u;
        c.V0 = (c.V0 - 4136u);
        c.V0 = (uint)(c.S1 < c.V0 ? 1 : 0);
        // S0 advances on both paths so that it stays at S1+72.
        if (c.V0 == 0u) { c.S0 = (c.S0 + 188u); goto Epilogue; }
        c.S0 = (c.S0 + 188u);
        goto EntityLoop;
    Epilogue:
        c.RA = pm.ReadU32((c.SP + 32u));
        c.S1 = pm.ReadU32((c.SP + 28u));
        c.S0 = pm.ReadU32((c.SP + 24u));
        c.SP = (c.SP + 40u);
        return;
    }

    /// <summary>
    /// A record with a nonzero halfword at offset 44 is updated only when flag 0x00010000 is set,
    /// after the same animation step. S2 caches the table base.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void UpdateStageEntities_cen(CpuContext c, IMemory m) {
        PSMemory pm = (PSMemory)m;
        c.SP = (c.SP - 32u);
        pm.WriteU32((c.SP + 20u), c.S1);
        c.S1 = 0x80070000u;
        c.S1 = (c.S1 + 25304u);
        c.V0 = 0x80080000u;
        c.V0 = (c.V0 - 4136u);
        c.V0 = (uint)(c.S1 < c.V0 ? 1 : 0);
        pm.WriteU32((c.SP + 28u), c.RA);
        pm.WriteU32((c.SP + 24u), c.S2);
        pm.WriteU32((c.SP + 16u), c.S0);
        if (c.V0 == 0u) goto Epilogue;
        c.S2 = 0x80180000u;
        c.S2 = (c.S2 + 1976u);
        c.S0 = (c.S1 + 72u);
    EntityLoop:
        Interrupts.Poll(c, m);
        c.V0 = pm.ReadU32(c.S0 - 32u);
        if (c.V0 == 0u) goto NextEntity;
        c.V0 = pm.ReadU16(c.S0 - 28u);
        if (c.V0 == 0u) { c.V0 = 0x00010000u; goto CallUpdate; }
        c.V0 = 0x00010000u;
        c.V1 = pm.ReadU32(c.S0 - 20u);
        c.V0 = (c.V1 & c.V0);
        if (c.V0 == 0u) { c.V0 = (c.V1 & 15u); goto NextEntity; }
        c.V0 = (c.V1 & 15u);
        if (c.V0 == 0u) goto CallUpdate;
        c.V0 = pm.ReadU8(c.S0 + 1u);
        c.V1 = pm.ReadU16(c.S0 - 20u);
        c.V0 = (c.V0 << 1);
        c.V1 = (c.V1 & 1u);
        c.V0 = (c.V0 | c.V1);
        c.V0 = (c.V0 << 1);
        c.V0 = (c.V0 + c.S2);
        c.V1 = pm.ReadU32(c.S0 - 20u);
        c.V0 = pm.ReadU16(c.V0);
        c.V1 = (c.V1 - 1u);
        pm.WriteU32(c.S0 - 20u, c.V1);
        c.V1 = (c.V1 & 15u);
        pm.WriteU16(c.S0 - 50u, (ushort)c.V0);
        // Unlike Update_cen_Impl, the update call follows whether or not the nibble is nonzero.
        if (c.V1 != 0u) goto CallUpdate;
        c.V0 = pm.ReadU16(c.S0 + 34u);
        pm.WriteU16(c.S0 + 34u, (ushort)0);
        pm.WriteU16(c.S0 - 50u, (ushort)c.V0);
    CallUpdate:
        c.V0 = pm.ReadU32(c.S0 - 32u);
        c.At = 0x80070000u;
        pm.WriteU32(c.At - 15432u, c.S1);
        c.A0 = c.S1;
        c.RA = 0x80191244u;
        Dispatcher.Call(c, m, c.V0);
        pm.WriteU16(c.S0 - 4u, (ushort)0);
        pm.WriteU8(c.S0, (byte)0);
    NextEntity:
        c.S1 = (c.S1 + 188u);
        c.V0 = 0x80080000u;
        c.V0 = (c.V0 - 4136u);
        c.V0 = (uint)(c.S1 < c.V0 ? 1 : 0);
        if (c.V0 == 0u) { c.S0 = (c.S0 + 188u); goto Epilogue; }
        c.S0 = (c.S0 + 188u);
        goto EntityLoop;
    Epilogue:
        c.RA = pm.ReadU32((c.SP + 28u));
        c.S2 = pm.ReadU32((c.SP + 24u));
        c.S1 = pm.ReadU32((c.SP + 20u));
        c.S0 = pm.ReadU32((c.SP + 16u));
        c.SP = (c.SP + 32u);
        return;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void HitDetection_cen(CpuContext c, IMemory m) {
        // A false result from PreHook.Run skips HitDetection_cen_Impl entirely.
        if (!ZalriVel.Runtime.Context.PreHook.Run(WidescreenPatch.HitDetectionWide, c, m)) return;
        HitDetection_cen_Impl(c, m);
    }
}
}
