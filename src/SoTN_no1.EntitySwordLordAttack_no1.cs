/*
 * Runs one step of an entity routine on emulated memory. It saves S0 and RA on a stack frame and
 * initializes the entity on its first call. It then uses an index table to pick a four-byte record
 * and copies that record's bytes into the entity. Last, it copies halfwords from negative offsets
 * of S0 and destroys the entity unless the halfword at S0-150 equals 72.
 */
using __Context = ZalriVel.Runtime.Context.CpuContext;
using __Memory = ZalriVel.Runtime.Memory.PSMemory;
using __IMemory = ZalriVel.Runtime.Memory.IMemory;
using System;
using System.Runtime.CompilerServices;

namespace Recompiled {
    public static unsafe partial class SoTN_no1 {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntitySwordLordAttack_no1(__Context c, __IMemory m) {
            __Memory mem = (__Memory)(object)m;
            // Reserves 24 bytes and saves S0 and RA, which are restored at the end so the caller
            // sees them unchanged.
            c.SP -= 24;
            mem.WriteU32(c.SP + 16, c.S0);
            c.S0 = c.A0;
            mem.WriteU32(c.SP + 20, c.RA);
            c.V0 = mem.ReadU16(c.S0 + 44);
            // A zero halfword at offset 44 marks an entity not yet set up, so InitializeEntity_no1
            // runs once with a table address in A0.
            if (c.V0 == 0) {
                c.A0 = 2149056512u;
                c.A0 += 2744;
                c.RA = 2149385448u;
                InitializeEntity_no1(c, m);
            }
            // The signed halfword becomes an index into a byte table. Values of 30 or more fall
            // back to 0, but negative values pass unchanged because the compare is signed.
            c.V1 = (uint)(short)mem.ReadU16(c.S0 - 102);
            c.V0 = (uint)((int)c.V1 < 30 ? 1 : 0);
            if (c.V0 == 0) {
                c.V1 = 0;
            }
            c.At = 2149056512u;
            c.At += c.V1;
            c.V0 = mem.ReadU8(c.At + 11192);
            c.V1 = 2149056512u;
            c.V1 += 11108u;
            c.A0 = mem.ReadU16(c.S0 - 168);
            // Shifting by 2 makes the table byte pick a four-byte record, so byte 3 reads the
            // record at base+11108+12.
            c.V0 = c.V0 << 2;
            c.V1 = c.V0 + c.V1;
            c.V0 = mem.ReadU8(c.V1);
            c.V1 += 1;
            // Shifting left 24 and then arithmetic right 24 sign-extends the byte, so 0xFF is
            // stored as -1.
            c.V0 = c.V0 << 24;
            c.V0 = (uint)((int)c.V0 >> 24);
            mem.WriteU16(c.S0 + 16, (ushort)c.V0);
            c.V0 = mem.ReadU8(c.V1);
            c.V1 += 1;
            c.V0 = c.V0 << 24;
            c.V0 = (uint)((int)c.V0 >> 24);
            mem.WriteU16(c.S0 + 18, (ushort)c.V0);
            c.V0 = mem.ReadU8(c.V1);
            mem.WriteU8(c.S0 + 70, (byte)c.V0);
            c.A1 = mem.ReadU8(c.V1 + 1);
            c.V1 = mem.ReadU16(c.S0 - 182);
            c.V0 = mem.ReadU16(c.S0 - 186);
            mem.WriteU16(c.S0 + 6, (ushort)c.V1);
            c.V1 = mem.ReadU16(c.S0 - 150);
            mem.WriteU16(c.S0 + 20, (ushort)c.A0);
            mem.WriteU16(c.S0 + 2, (ushort)c.V0);
            c.V0 = 72;
            // Both branches store A1 at offset 71, and only a value other than 72 sends the entity
            // to DestroyEntity_no1.
            if (c.V1 == c.V0) {
                mem.WriteU8(c.S0 + 71, (byte)c.A1);
            } else {
                mem.WriteU8(c.S0 + 71, (byte)c.A1);
                c.A0 = c.S0;
                c.RA = 2149385604u;
                DestroyEntity_no1(c, m);
            }
            c.RA = mem.ReadU32(c.SP + 20);
            c.S0 = mem.ReadU32(c.SP + 16);
            c.SP += 24;
        }
    }
}
