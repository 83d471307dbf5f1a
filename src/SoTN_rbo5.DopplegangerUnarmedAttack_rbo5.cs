/*
 * Runs one update of an entity whose address arrives in A0, keeping a stack frame in memory below
 * SP that holds S0, S1 and RA until the end. It copies shared global values into the entity and
 * picks a 12-byte table entry from the high byte of the entity halfword at +48. The entity is kept
 * only while a global byte lies within seven of that entry's start byte and another global
 * halfword is nonzero. On the first such pass the entity is set up once, and each surviving pass
 * hands the entry's two words to RBO5_UpdateUnarmedAnim. The entity is destroyed when that call
 * returns a negative value or any check fails.
 */
namespace Recompiled
{
    using System.Runtime.CompilerServices;
    using ZalriVel.Runtime.Dispatch;

    public static partial class SoTN_rbo5
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void DopplegangerUnarmedAttack_rbo5(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
        {
            var mm = (ZalriVel.Runtime.Memory.PSMemory)m;
            bool keepEntity = false;
            c.V0 = 2147942400u;
            c.V0 = mm.ReadU32(c.V0 + 25304u);
            c.SP = c.SP - 32u;
            mm.WriteU32(c.SP + 16u, c.S0);
            // S0 keeps the entity address for the whole method, because A0 is reused as an
            // argument register.
            c.S0 = c.A0;
            mm.WriteU32(c.SP + 24u, c.RA);
            mm.WriteU32(c.SP + 20u, c.S1);
            mm.WriteU32(c.S0, c.V0);
            c.V0 = 2147942400u;
            c.V0 = mm.ReadU32(c.V0 + 25308u);
            mm.WriteU32(c.S0 + 4u, c.V0);
            c.V0 = mm.ReadU16(c.S0 + 48u);
            c.V1 = 2147942400u;
            c.V1 = mm.ReadU16(c.V1 + 25324u);
            // Bit 15 is masked off before taking the high byte, so the index runs 0 to 127. For
            // example, 0x8305 becomes 0x0305, giving index 3 and byte offset 36.
            c.V0 = (c.V0 & 0x7FFFu);
            c.A1 = c.V0 >> 8;
            // The index times 3 and then times 4 gives a stride of 12 bytes per entry.
            c.V0 = c.A1 << 1;
            c.V0 = c.V0 + c.A1;
            c.V0 = c.V0 << 2;
            mm.WriteU16(c.S0 + 20u, (ushort)c.V1);
            c.V1 = 2149056512u;
            c.V1 = c.V1 + 17156u;
            c.S1 = c.V0 + c.V1;
            c.A0 = 2147942400u;
            c.A0 = mm.ReadU8(c.A0 + 25476u);
            c.V1 = mm.ReadU8(c.S1 + 10u);
            // A global byte below the entry's byte at +10 skips straight to destruction.
            c.V0 = (c.A0 < c.V1 ? 1u : 0u);
            if (c.V0 != 0u)
            {
                c.V0 = c.V1 + 7u;
            }
            else
            {
                c.V0 = c.V1 + 7u;
                // With an entry byte of 20, global values 20 through 26 pass and 27 or more
                // destroy the entity.
                c.V0 = ((int)c.A0 < (int)c.V0 ? 1u : 0u);
                if (c.V0 != 0u)
                {
                    c.V0 = 2149384192u;
                    c.V0 = mm.ReadU16(c.V0 + 17286u);
                    if (c.V0 != 0u)
                    {
                        c.V0 = mm.ReadU16(c.S0 + 44u);
                        // Entity halfword +44 is zero only before setup, and it is set to 1 at the
                        // end of this block, so the block runs once per entity.
                        if (c.V0 == 0u)
                        {
                            // Index 0 passes one address in A0 to InitializeEntity_rbo5, and any
                            // other index passes the other.
                            c.A0 = 2149056512u;
                            c.A0 = c.A0 + 1108u;
                            if (c.A1 != 0u)
                            {
                                c.A0 = 2149056512u;
                                c.A0 = c.A0 + 1120u;
                            }
                            c.RA = 2149387428u;
                            InitializeEntity_rbo5(c, m);
                            c.V0 = 2149384192u;
                            c.V0 = mm.ReadU32(c.V0 + 17228u);
                            c.V0 = (c.V0 & 0x4000u);
                            if (c.V0 != 0u)
                            {
                                c.V0 = mm.ReadU16(c.S0 + 64u);
                                c.V0 = c.V0 << 16;
                                // The sign bit is added before the arithmetic shift, so the
                                // halving rounds toward zero: -5 becomes -4 and then -2.
                                c.V1 = (uint)((int)c.V0 >> 16);
                                c.V0 = c.V0 >> 31;
                                c.V1 = c.V1 + c.V0;
                                c.V1 = (uint)((int)c.V1 >> 1);
                                mm.WriteU16(c.S0 + 64u, (ushort)c.V1);
                            }
                            c.V1 = 2147942400u;
                            c.V1 = mm.ReadU16(c.V1 + 25340u);
                            c.V0 = 0x30u;
                            mm.WriteU8(c.S0 + 24u, (byte)c.V0);
                            c.V0 = 402653184u;
                            mm.WriteU32(c.S0 + 52u, c.V0);
                            c.V0 = 0x1u;
                            mm.WriteU16(c.S0 + 44u, (ushort)c.V0);
                            c.V1 = c.V1 - 2u;
                            mm.WriteU16(c.S0 + 36u, (ushort)c.V1);
                        }
                        c.V0 = 2147942400u;
                        c.V0 = mm.ReadU8(c.V0 + 25476u);
                        c.V1 = mm.ReadU8(c.S1 + 10u);
                        // Given the range check above, this difference is between 0 and 6.
                        c.V0 = c.V0 - c.V1;
                        mm.WriteU8(c.S0 + 172u, (byte)c.V0);
                        c.V1 = 2147942400u;
                        c.V1 = (uint)(short)mm.ReadU16(c.V1 + 25386u);
                        c.V0 = 0x1u;
                        // The pointer is called only when a global signed halfword is 1 and
                        // another global halfword equals entry byte +11. Its argument is entry
                        // halfword +8.
                        if (c.V1 == c.V0)
                        {
                            c.V1 = 2147942400u;
                            c.V1 = mm.ReadU16(c.V1 + 25384u);
                            c.V0 = mm.ReadU8(c.S1 + 11u);
                            if (c.V1 == c.V0)
                            {
                                c.A0 = mm.ReadU16(c.S1 + 8u);
                                c.V0 = 2147745792u;
                                c.V0 = mm.ReadU32(c.V0 - 14372u);
                                c.RA = 2149387616u;
                                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                            }
                        }
                        c.A0 = mm.ReadU32(c.S1 + 4u);
                        c.A1 = mm.ReadU32(c.S1);
                        c.RA = 2149387632u;
                        RBO5_UpdateUnarmedAnim(c, m);
                        // A negative result leaves keepEntity false, so the entity is destroyed
                        // below.
                        if ((int)c.V0 >= 0)
                        {
                            keepEntity = true;
                        }
                    }
                }
            }
            if (!keepEntity)
            {
                c.A0 = c.S0;
                c.RA = 2149387648u;
                DestroyEntity_rbo5(c, m);
            }
            // The saved registers are restored in every path, after destruction has run when
            // needed.
            c.RA = mm.ReadU32(c.SP + 24u);
            c.S1 = mm.ReadU32(c.SP + 20u);
            c.S0 = mm.ReadU32(c.SP + 16u);
            c.SP = c.SP + 32u;
        }
    }
}
