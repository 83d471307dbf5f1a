/*
 * Sets up and runs one entity whose pointer arrives in A0, using a state halfword at offset 44. In
 * state 0 it calls InitializeEntity_st0, writes fixed field values and picks a variant from the
 * halfword at offset 48. In states 0 and 1 it steps the entity's animation and destroys the entity
 * once AnimateEntity_st0 returns zero.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
namespace Recompiled
{
    public static partial class SoTN_st0
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityCutscenePhotographFire(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;

            // Opens a 24-byte stack frame and saves S0 and RA in it, so that S0 can keep the
            // entity pointer across the calls below.
            c.SP = c.SP - 24;
                mem.WriteU32(c.SP + 16, c.S0);
                c.S0 = c.A0;
                mem.WriteU32(c.SP + 20, c.RA);
                c.V1 = mem.ReadU16(c.S0 + 44);
                c.V0 = 1;
                // Taken from the state read before initialization, so a state-0 entity still
                // animates on the same call, whatever InitializeEntity_st0 writes.
                bool animate = c.V1 == 0 || c.V1 == c.V0;
                if (c.V1 == 0)
                {
                    c.A0 = 2149056512; // int 0x80180000
                    c.A0 = c.A0 + 1492;
                    c.RA = 2149303568;
                    InitializeEntity_st0(c, m);
                    // A0 becomes 0xF7FFFFFF, so the AND below clears only bit 27 of the word at
                    // offset 52.
                    c.A0 = 4160684032; // int 0xF7FF0000
                    c.A0 = c.A0 | 65535;
                    c.V0 = 4294934535; // int 0xFFFF8007
                    mem.WriteU16(c.S0 + 84, (ushort)(c.V0));
                    c.V0 = 87;
                    mem.WriteU16(c.S0 + 90, (ushort)(c.V0));
                    c.V0 = 33413;
                    mem.WriteU16(c.S0 + 22, (ushort)(c.V0));
                    c.V0 = 8;
                    mem.WriteU8(c.S0 + 25, (byte)(c.V0));
                    c.V0 = 64;
                    mem.WriteU8(c.S0 + 108, (byte)(c.V0));
                    c.V0 = mem.ReadU32(c.S0 + 52);
                    c.V1 = mem.ReadU16(c.S0 + 48);
                    c.V0 = (uint)(c.V0 & c.A0);
                    mem.WriteU32(c.S0 + 52, (uint)(c.V0));
                    // A zero at offset 48 writes 510 and 48, and a nonzero value writes 16, 507
                    // and 80.
                    if (c.V1 == 0)
                    {
                        c.V0 = 510;
                        mem.WriteU16(c.S0 + 36, (ushort)(c.V0));
                        c.V0 = 48;
                    }
                    else
                    {
                        c.V0 = 16;
                        mem.WriteU8(c.S0 + 108, (byte)(c.V0));
                        c.V0 = 507;
                        mem.WriteU16(c.S0 + 36, (ushort)(c.V0));
                        c.V0 = 80;
                    }
                    mem.WriteU8(c.S0 + 24, (byte)(c.V0));
                }
                if (animate)
                {
                    c.A0 = 2149056512; // int 0x80180000
                    c.A0 = c.A0 + 9420;
                    c.V1 = 4294901760; // int 0xFFFF0000
                    c.V0 = mem.ReadU32(c.S0 + 4);
                    c.A1 = c.S0;
                    // Adding 0xFFFF0000 subtracts 0x10000 modulo 2^32, for example 0x00050000
                    // becomes 0x00040000.
                    c.V0 = (uint)(c.V0 + c.V1);
                    mem.WriteU32(c.S0 + 4, (uint)(c.V0));
                    c.RA = 2149303708;
                    AnimateEntity_st0(c, m);
                    // A zero result from AnimateEntity_st0 means the entity is removed on this
                    // call.
                    if (c.V0 == 0)
                    {
                        c.A0 = c.S0;
                        c.RA = 2149303724;
                        DestroyEntity_st0(c, m);
                    }
                }
                // Restores RA and S0 in the reverse of the order used at entry.
                c.RA = mem.ReadU32(c.SP + 20);
                c.S0 = mem.ReadU32(c.SP + 16);
                c.SP = c.SP + 24;
        }

    }
}
