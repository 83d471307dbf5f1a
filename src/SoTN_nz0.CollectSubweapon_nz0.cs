/*
 * Four handlers that each finish the collection of a pickup entity, working on emulated registers
 * in CpuContext and on memory through PSMemory. Each reserves a 24-byte stack frame, saves RA (and
 * S0 where needed) and restores both before returning. Calls either go through function pointers
 * read from fixed memory words, or go directly to SetStep_nz0 and DestroyEntity_nz0. The current
 * entity pointer is read from the word at 2147942400 - 15432, and it is re-read after each call.
 */
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;
using System.Runtime.CompilerServices;

namespace Recompiled;

public static partial class SoTN_nz0 {

    /// <summary>
    /// Uses A0 as an index to pick a new value from a halfword table and store it in a global slot.
    /// It then either destroys the entity or reconfigures it through SetStep_nz0 and several field
    /// writes.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void CollectSubweapon_nz0(CpuContext c, IMemory m) {
        PSMemory a = (PSMemory)m;
        c.SP = c.SP - 24u;
        a.WriteU32(c.SP + 16u, c.S0);
        // S0 keeps the argument across the call below, which is why it is saved to the stack
        // first.
        c.S0 = c.A0;
        c.V0 = 2147745792u;
        c.V0 = a.ReadU32(c.V0 - 14372u);
        a.WriteU32(c.SP + 20u, c.RA);
        c.A0 = 1660u;
        c.RA = 2149310712u;
        Dispatcher.Call(c, m, c.V0);
        c.V1 = 2148073472u;
        c.V1 = c.V1 + 31740u;
        // Masks to 16 bits and doubles to get a halfword offset; for example, argument 3 gives
        // offset 6, read at 2149056512 + 7336 + 6.
        c.S0 = c.S0 & 65535u;
        c.S0 = c.S0 << 1;
        // The slot's old halfword is read before the next store overwrites it, so this order is
        // required.
        c.A0 = a.ReadU16(c.V1);
        c.At = 2149056512u;
        c.At = c.At + c.S0;
        c.V0 = a.ReadU16(c.At + 7336u);
        c.S0 = 2147942400u;
        c.S0 = c.S0 + 13272u;
        a.WriteU32(c.V1, c.V0);
        c.V1 = c.A0 & 65535u;
        // A match selects A0 = 1 and byte 16. A mismatch selects byte 96 and a halfword from a
        // second table, indexed by the old value.
        if (c.V1 != c.V0) {
            c.V0 = c.V1 << 1;
        } else {
            c.V0 = c.V1 << 1;
            c.A0 = 1u;
            c.V1 = 2147942400u;
            c.V1 = a.ReadU32(c.V1 - 15432u);
            c.V0 = 16u;
            goto L_8015250C;
        }
        c.At = 2149056512u;
        c.At = c.At + c.V0;
        c.A0 = a.ReadU16(c.At + 7384u);
        c.V1 = 2147942400u;
        c.V1 = a.ReadU32(c.V1 - 15432u);
        c.V0 = 96u;
        L_8015250C:
        if (c.A0 == 0u) {
            a.WriteU8(c.V1 + 109u, (byte)c.V0);
        } else {
            a.WriteU8(c.V1 + 109u, (byte)c.V0);
            c.V1 = 2147942400u;
            c.V1 = a.ReadU32(c.V1 - 15432u);
            a.WriteU16(c.V1 + 48u, (ushort)c.A0);
            c.V0 = a.ReadU16(c.S0 + 6u);
            c.A0 = 7u;
            // Field +6 gets the halfword at S0 + 6 plus 12.
            c.V0 = c.V0 + 12u;
            a.WriteU16(c.V1 + 6u, (ushort)c.V0);
            c.RA = 2149310856u;
            SetStep_nz0(c, m);
            c.V0 = 4294770688u;
            c.A0 = 2147942400u;
            c.A0 = a.ReadU32(c.A0 - 15432u);
            // 4294770688 | 32768 gives 4294803456, which is stored at entity +12.
            c.V0 = c.V0 | 32768u;
            a.WriteU32(c.A0 + 12u, c.V0);
            c.V0 = 5u;
            a.WriteU16(c.A0 + 86u, (ushort)0u);
            a.WriteU16(c.A0 + 138u, (ushort)c.V0);
            c.V1 = a.ReadU16(c.S0 + 20u);
            c.V0 = 1u;
            // If the halfword at S0 + 20 is 1, 131072 goes to +8. Otherwise 4294836224 goes there,
            // which is -131072 as a signed value.
            if (c.V1 == c.V0) {
                c.V0 = 4294836224u;
            } else {
                c.V0 = 4294836224u;
                a.WriteU32(c.A0 + 8u, c.V0);
                goto L_801525C4;
            }
            c.V0 = 131072u;
            a.WriteU32(c.A0 + 8u, c.V0);
            goto L_801525C4;
        }
        c.A0 = 2147942400u;
        c.A0 = a.ReadU32(c.A0 - 15432u);
        c.RA = 2149310940u;
        DestroyEntity_nz0(c, m);
        L_801525C4:
        c.RA = a.ReadU32(c.SP + 20u);
        c.S0 = a.ReadU32(c.SP + 16u);
        c.SP = c.SP + 24u;
    }

    /// <summary>
    /// Always calls the pointer with A0 1658 and then destroys the entity. The word at 2147745792 -
    /// 13920 chooses between the counter path and the second pointer call.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void CollectHeartVessel_nz0(CpuContext c, IMemory m) {
        PSMemory a = (PSMemory)m;
        c.V0 = 2147745792u;
        c.V0 = a.ReadU32(c.V0 - 13920u);
        c.SP = c.SP - 24u;
        if (c.V0 == 0u) {
            a.WriteU32(c.SP + 16u, c.RA);
        } else {
            a.WriteU32(c.SP + 16u, c.RA);
            c.V0 = 2147745792u;
            c.V0 = a.ReadU32(c.V0 - 14372u);
            c.A0 = 1658u;
            c.RA = 2149311000u;
            Dispatcher.Call(c, m, c.V0);
            c.V1 = 2148073472u;
            c.V1 = c.V1 + 31656u;
            c.V0 = a.ReadU32(c.V1);
            c.A0 = 2148073472u;
            c.A0 = a.ReadU32(c.A0 + 31660u);
            // Adds 30 and clamps to the signed limit word at +31660; for example, 90 with limit
            // 100 becomes 120 and is then clamped to 100.
            c.V0 = c.V0 + 30u;
            a.WriteU32(c.V1, c.V0);
            c.V0 = (uint)((int)c.A0 < (int)c.V0 ? 1 : 0);
            if (c.V0 == 0u) {
                goto L_801525F8;
            }
            a.WriteU32(c.V1, c.A0);
            goto L_801525F8;
        }
        c.V0 = 2147745792u;
        c.V0 = a.ReadU32(c.V0 - 14372u);
        c.A0 = 1658u;
        c.RA = 2149311068u;
        Dispatcher.Call(c, m, c.V0);
        // Runs only when the flag word is zero, calling a second pointer with A0 5 and A1 16384.
        c.A0 = 5u;
        c.V0 = 2147745792u;
        c.V0 = a.ReadU32(c.V0 - 14264u);
        c.A1 = 16384u;
        c.RA = 2149311092u;
        Dispatcher.Call(c, m, c.V0);
        L_801525F8:
        c.A0 = 2147942400u;
        c.A0 = a.ReadU32(c.A0 - 15432u);
        c.RA = 2149311108u;
        DestroyEntity_nz0(c, m);
        c.RA = a.ReadU32(c.SP + 16u);
        c.SP = c.SP + 24u;
    }

    /// <summary>
    /// Same sequence as the zero-flag path of CollectHeartVessel, but with A1 32768, and then
    /// destroys the entity.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void CollectLifeVessel_nz0(CpuContext c, IMemory m) {
        PSMemory a = (PSMemory)m;
        c.SP = c.SP - 24u;
        c.V0 = 2147745792u;
        c.V0 = a.ReadU32(c.V0 - 14372u);
        a.WriteU32(c.SP + 16u, c.RA);
        c.A0 = 1658u;
        c.RA = 2149311148u;
        Dispatcher.Call(c, m, c.V0);
        c.A0 = 5u;
        c.V0 = 2147745792u;
        c.V0 = a.ReadU32(c.V0 - 14264u);
        c.A1 = 32768u;
        c.RA = 2149311172u;
        Dispatcher.Call(c, m, c.V0);
        c.A0 = 2147942400u;
        c.A0 = a.ReadU32(c.A0 - 15432u);
        c.RA = 2149311188u;
        DestroyEntity_nz0(c, m);
        c.RA = a.ReadU32(c.SP + 16u);
        c.SP = c.SP + 24u;
    }

    /// <summary>
    /// Only destroys the current entity.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void CollectDummy_nz0(CpuContext c, IMemory m) {
        PSMemory a = (PSMemory)m;
        c.A0 = 2147942400u;
        c.A0 = a.ReadU32(c.A0 - 15432u);
        c.SP = c.SP - 24u;
        a.WriteU32(c.SP + 16u, c.RA);
        c.RA = 2149311228u;
        DestroyEntity_nz0(c, m);
        c.RA = a.ReadU32(c.SP + 16u);
        c.SP = c.SP + 24u;
    }
}
