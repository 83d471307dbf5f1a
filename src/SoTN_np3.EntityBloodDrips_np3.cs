/*
 * Runs one frame of a two-step entity whose step halfword is at offset 44. Step 0 initializes the
 * entity, asks a function pointer for an index, and turns it into a chain of 52-byte records. That
 * chain is seeded from the entity's position. Step 1 either moves the entity down with growing
 * speed or, after a collider hit, advances the head record's +22 halfword. It destroys the entity
 * once its +6 halfword falls below that value. The record address stays at +124 and the index at
 * +100 between calls.
 */
using System.Runtime.CompilerServices;
using System.Numerics;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled {
public static partial class SoTN_np3 {
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityBloodDrips_np3(CpuContext c, IMemory m) {
        var ram = (PSMemory)m;
        // Reserves a 40-byte frame to save S1, RA and S0; every path ends at the restore label so
        // they come back intact.
        c.SP = (c.SP - 40);
        ram.WriteU32(c.SP + 28, c.S1);
        c.S1 = c.A0;
        ram.WriteU32(c.SP + 32, c.RA);
        ram.WriteU32(c.SP + 24, c.S0);
        // Step 0 runs setup, step 1 runs the update, and any other value just returns.
        c.V1 = ram.ReadU16(c.S1 + 44);
        if (c.V1 == 0) {
            c.V0 = 1;
        } else {
            c.V0 = 1;
            if (c.V1 != c.V0) goto L_80114284;
            goto L_80114124;
        }
        c.A0 = 2149056512;
        c.A0 = c.A0 + 2644;
        c.RA = 2149363280;
        InitializeEntity_np3(c, m);
        c.A0 = 2;
        c.V0 = 2147745792;
        c.V0 = ram.ReadU32(c.V0 - 14408);
        c.A1 = 1;
        c.RA = 2149363304;
        Dispatcher.Call(c, m, (ulong)c.V0); // jalr
        // Sign-extends the low 16 bits of the result; -1 means no index was given, so the entity
        // is destroyed at once.
        c.V0 = c.V0 << 16;
        c.A0 = (uint)((int)c.V0 >> 16);
        c.V0 = 4294967295;
        if (c.A0 == c.V0) {
            c.V0 = c.A0 << 1;
            goto L_8011415C;
        }
        // Multiplies the index by 52 through shifts and adds (3a, 12a, 13a, 52a); index 2 lands
        // 104 bytes past the base.
        c.V0 = c.A0 << 1;
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 << 2;
        c.V1 = 2148007936;
        c.V1 = c.V1 + 28652;
        c.S0 = c.V0 + c.V1;
        c.V0 = ram.ReadU32(c.S1 + 52);
        c.V1 = 8388608;
        // Kept so the update step can pass the same index to the second function pointer.
        ram.WriteU32(c.S1 + 100, c.A0);
        ram.WriteU16(c.S1 + 60, (ushort)0);
        ram.WriteU32(c.S1 + 124, c.S0);
        c.V0 = c.V0 | c.V1;
        if (c.S0 == 0) {
            ram.WriteU32(c.S1 + 52, c.V0);
            goto L_80114284;
        }
        ram.WriteU32(c.S1 + 52, c.V0);
        c.A3 = 255;
        c.A2 = 32;
        c.A1 = 48;
        c.A0 = 16;
    // Walks the chain through word 0 of each record. It copies the entity's halfwords at +2 and +6
    // into each record, writes fixed bytes and sets bits 55 at +50. It also stores the entity's
    // +36 halfword plus one at +38.
    L_801140B0:
        Interrupts.Poll(c, m);
        c.V0 = ram.ReadU16(c.S1 + 2);
        ram.WriteU16(c.S0 + 20, (ushort)c.V0);
        ram.WriteU16(c.S0 + 8, (ushort)c.V0);
        c.V0 = ram.ReadU16(c.S1 + 6);
        ram.WriteU8(c.S0 + 4, (byte)c.A3);
        ram.WriteU8(c.S0 + 16, (byte)c.A2);
        ram.WriteU8(c.S0 + 5, (byte)0);
        ram.WriteU8(c.S0 + 17, (byte)0);
        ram.WriteU8(c.S0 + 6, (byte)c.A1);
        ram.WriteU8(c.S0 + 18, (byte)c.A0);
        ram.WriteU16(c.S0 + 22, (ushort)c.V0);
        ram.WriteU16(c.S0 + 10, (ushort)c.V0);
        c.V0 = ram.ReadU16(c.S0 + 50);
        c.V1 = ram.ReadU16(c.S1 + 36);
        c.V0 = c.V0 | 55;
        c.V1 = c.V1 + 1;
        ram.WriteU16(c.S0 + 50, (ushort)c.V0);
        ram.WriteU16(c.S0 + 38, (ushort)c.V1);
        c.S0 = ram.ReadU32(c.S0);
        if (c.S0 != 0) goto L_801140B0;
        goto L_80114284;
    L_80114124:
        c.S0 = ram.ReadU32(c.S1 + 124);
        c.A0 = 2149056512;
        c.A0 = c.A0 + 9924;
        c.A1 = 0;
        c.RA = 2149363520;
        // A nonzero result adds 2 to the head record's +22 halfword and sets +46 to 1 if it was
        // zero; otherwise the entity falls.
        CheckColliderOffsets_np3(c, m);
        if (c.V0 != 0) {
            c.V0 = ram.ReadU16(c.S0 + 22);
            c.V0 = c.V0 + 2;
            ram.WriteU16(c.S0 + 22, (ushort)c.V0);
            c.V0 = ram.ReadU16(c.S1 + 46);
            if (c.V0 != 0) {
                c.V0 = 1;
            } else {
                c.V0 = 1;
                ram.WriteU16(c.S1 + 46, (ushort)c.V0);
            }
        } else {
            c.V0 = ram.ReadU32(c.S1 + 12);
            c.V1 = ram.ReadU32(c.S1 + 4);
            // Adds 6144 to the speed word at +12, then the new speed to +4. From rest, +4 gains
            // 6144, then 12288.
            c.V0 = c.V0 + 6144;
            c.V1 = c.V1 + c.V0;
            ram.WriteU32(c.S1 + 12, c.V0);
            ram.WriteU32(c.S1 + 4, c.V1);
            c.V0 = (uint)(short)ram.ReadU16(c.S0 + 10);
            c.V1 = (uint)(short)ram.ReadU16(c.S0 + 22);
            c.A0 = c.V0;
            // Keeps (+10 minus +22) below 9. With +10 = 100 and +22 = 90, the gap is 10, so +22
            // becomes 92.
            c.V0 = c.V0 - c.V1;
            c.V0 = ((int)c.V0 < 9) ? 1u : 0;
            if (c.V0 != 0) {
                c.V0 = c.A0 - 8;
            } else {
                c.V0 = c.A0 - 8;
                ram.WriteU16(c.S0 + 22, (ushort)c.V0);
            }
        }
        c.V0 = ram.ReadU16(c.S1 + 2);
        c.V1 = (uint)(short)ram.ReadU16(c.S0 + 22);
        ram.WriteU16(c.S0 + 8, (ushort)c.V0);
        c.V0 = ram.ReadU16(c.S1 + 2);
        ram.WriteU16(c.S0 + 20, (ushort)c.V0);
        c.V0 = ram.ReadU16(c.S1 + 6);
        ram.WriteU16(c.S0 + 10, (ushort)c.V0);
        c.V0 = c.V0 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        // If +6 is below the head's +22, the stored index goes to the second function pointer and
        // the entity is destroyed.
        c.V0 = ((int)c.V0 < (int)c.V1) ? 1u : 0;
        if (c.V0 == 0) goto L_80114284;
        c.A0 = ram.ReadU32(c.S1 + 100);
        c.V0 = 2147745792;
        c.V0 = ram.ReadU32(c.V0 - 14412);
        c.RA = 2149363704;
        Dispatcher.Call(c, m, (ulong)c.V0); // jalr
    L_8011415C:
        c.A0 = c.S1;
        c.RA = 2149363712;
        DestroyEntity_np3(c, m);
    L_80114284:
        c.RA = ram.ReadU32(c.SP + 32);
        c.S1 = ram.ReadU32(c.SP + 28);
        c.S0 = ram.ReadU32(c.SP + 24);
        c.SP = (c.SP + 40);
    }
}

}
