/*
 * Two per-frame routines step an entity record whose address arrives in A0, working on a register
 * context with its stack held in the memory object. Each keeps the record pointer in a saved
 * register, pushes that register and RA into a stack frame on entry, and pops them at the shared
 * exit label. A halfword at record offset 44 selects the phase: 0 initialises and then falls into
 * phase 1, 2 runs a later phase, and any other value returns at once. The spear copies fields and
 * table-driven values from memory below its record. The projectile animates until flag bit 0x100
 * makes it try to allocate another entity and destroy itself.
 */
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled
{
    public static partial class SoTN_rchi
    {
        /// <summary>
        /// Phase 1 advances the phase counter only when the byte 54 bytes below the record is
        /// nonzero; phase 2 has its own sub-phase at offset 46, where 0 sets up fields 8, 12, 25,
        /// 60 and 86 and 1 updates them each call.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void RCHI_EntitySlograSpear(CpuContext c, IMemory m)
        {
            PSMemory a = (PSMemory)m;
            c.SP = c.SP - 24u;
            a.WriteU32(c.SP + 16u, c.S0);
            c.S0 = c.A0;
            a.WriteU32(c.SP + 20u, c.RA);
            c.V1 = a.ReadU16(c.S0 + 44u);
            c.A0 = 1u;
            // Halfwords read back unsigned, so the signed compare with 2 leaves only 0 to reach
            // initialisation, while 1 goes straight to the shared body.
            if (c.V1 == c.A0)
            {
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
            }
            else
            {
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
                if (c.V0 != 0u)
                {
                    if (c.V1 != 0u)
                    {
                        goto L2;
                    }
                }
                else
                {
                    c.V0 = 2u;
                    if (c.V1 != c.V0)
                    {
                        goto L2;
                    }
                    // A0 still holds 1 here, and the sub-phase check at L0 compares against it.
                    goto L0;
                }
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 1536u;
                c.RA = 2149214556u;
                RCHI_InitializeEntity(c, m);
            }
            // Three halfwords at fixed negative offsets are copied into fields 20, 2 and 6 on
            // every call.
            c.V0 = a.ReadU16(c.S0 - 168u);
            c.V1 = a.ReadU16(c.S0 - 186u);
            c.A0 = a.ReadU16(c.S0 - 182u);
            c.A1 = (uint)((short)a.ReadU16(c.S0 - 102u));
            a.WriteU16(c.S0 + 20u, (ushort)c.V0);
            a.WriteU16(c.S0 + 2u, (ushort)c.V1);
            a.WriteU16(c.S0 + 6u, (ushort)c.A0);
            // Two-level lookup: the sign-extended halfword at -102 indexes a byte table at
            // base+5620, and that byte times 4 picks a four-byte entry at base+5564; for example,
            // a byte of 3 selects the entry 12 bytes in.
            c.At = 2149056512u;
            c.At = c.At + c.A1;
            c.V0 = a.ReadU8(c.At + 5620u);
            c.V1 = 2149056512u;
            c.V1 = c.V1 + 5564u;
            c.V0 = c.V0 << 2;
            c.V1 = c.V0 + c.V1;
            c.V0 = a.ReadU8(c.V1);
            c.V1 = c.V1 + 1u;
            // Shifting left then arithmetic right by 24 sign-extends the byte, so 0xFE is stored
            // as -2 in field 16; field 18 gets the second byte the same way, and fields 70 and 71
            // take the last two bytes unchanged.
            c.V0 = c.V0 << 24;
            c.V0 = (uint)((int)c.V0 >> 24);
            a.WriteU16(c.S0 + 16u, (ushort)c.V0);
            c.V0 = a.ReadU8(c.V1);
            c.V1 = c.V1 + 1u;
            c.V0 = c.V0 << 24;
            c.V0 = (uint)((int)c.V0 >> 24);
            a.WriteU16(c.S0 + 18u, (ushort)c.V0);
            c.V0 = a.ReadU8(c.V1);
            a.WriteU8(c.S0 + 70u, (byte)c.V0);
            c.V0 = a.ReadU8(c.V1 + 1u);
            c.V1 = a.ReadU8(c.S0 - 54u);
            // Field 71 is written on both paths; only a nonzero byte at -54 also bumps the phase
            // counter at 44.
            if (c.V1 == 0u)
            {
                a.WriteU8(c.S0 + 71u, (byte)c.V0);
                goto L2;
            }
            a.WriteU8(c.S0 + 71u, (byte)c.V0);
            c.V0 = a.ReadU16(c.S0 + 44u);
            c.V0 = c.V0 + 1u;
            a.WriteU16(c.S0 + 44u, (ushort)c.V0);
            goto L2;
            L0:
            c.V0 = a.ReadU16(c.S0 + 46u);
            if (c.V0 != 0u)
            {
                if (c.V0 != c.A0)
                {
                    goto L2;
                }
            }
            else
            {
                c.V1 = a.ReadU16(c.S0 + 20u);
                c.V0 = 4u;
                a.WriteU8(c.S0 + 25u, (byte)c.V0);
                // Word 8 is 0x24000 when halfword 20 is zero and 0xFFFDC000, the same magnitude
                // negated, otherwise.
                if (c.V1 == 0u)
                {
                    a.WriteU16(c.S0 + 60u, (ushort)0);
                }
                else
                {
                    a.WriteU16(c.S0 + 60u, (ushort)0);
                    c.V0 = 4294770688u;
                    c.V0 = c.V0 | 49152u;
                    goto L1;
                }
                c.V0 = 131072u;
                c.V0 = c.V0 | 16384u;
                L1:
                a.WriteU32(c.S0 + 8u, c.V0);
                // Word 12 starts at -0x40000, bit 31 of the flags word at 52 is set, and the
                // sub-phase moves to 1 so setup runs once.
                c.V0 = 4294705152u;
                a.WriteU32(c.S0 + 12u, c.V0);
                c.V0 = 35u;
                c.A0 = a.ReadU16(c.S0 + 46u);
                c.V1 = 2147483648u;
                a.WriteU16(c.S0 + 86u, (ushort)c.V0);
                c.V0 = a.ReadU32(c.S0 + 52u);
                c.A0 = c.A0 + 1u;
                c.V0 = c.V0 | c.V1;
                a.WriteU32(c.S0 + 52u, c.V0);
                a.WriteU16(c.S0 + 46u, (ushort)c.A0);
            }
            c.RA = 2149214832u;
            func_8019E3C0(c, m);
            // Each update adds 0x2800 to word 12, so from -0x40000 it turns positive on the 26th
            // update; halfword 30 grows by 128, and its low 12 bits wrap to zero every 32 calls,
            // which is when RCHI_PlaySfxPositional is called with 1573.
            c.V0 = a.ReadU32(c.S0 + 12u);
            c.V1 = a.ReadU16(c.S0 + 30u);
            c.V0 = c.V0 + 10240u;
            c.V1 = c.V1 + 128u;
            a.WriteU16(c.S0 + 30u, (ushort)c.V1);
            c.V1 = c.V1 & 4095u;
            if (c.V1 != 0u)
            {
                a.WriteU32(c.S0 + 12u, c.V0);
            }
            else
            {
                a.WriteU32(c.S0 + 12u, c.V0);
                c.A0 = 1573u;
                c.RA = 2149214872u;
                RCHI_PlaySfxPositional(c, m);
            }
            // Restores S0 and RA and frees the 24-byte frame; every path, early returns included,
            // ends here.
            L2:
            c.RA = a.ReadU32(c.SP + 20u);
            c.S0 = a.ReadU32(c.SP + 16u);
            c.SP = c.SP + 24u;
        }


        /// <summary>
        /// Flag bit 0x100 in the word at 52 overrides the phase logic and ends this entity on that
        /// call.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void RCHI_EntitySlograSpearProjectile(CpuContext c, IMemory m)
        {
            PSMemory a = (PSMemory)m;
            c.SP = c.SP - 32u;
            a.WriteU32(c.SP + 20u, c.S1);
            c.S1 = c.A0;
            a.WriteU32(c.SP + 24u, c.RA);
            a.WriteU32(c.SP + 16u, c.S0);
            c.V0 = a.ReadU32(c.S1 + 52u);
            c.V0 = c.V0 & 256u;
            if (c.V0 == 0u)
            {
                c.V0 = 1u;
            }
            else
            {
                c.V0 = 1u;
                // The allocator receives two addresses 6016 bytes apart; a zero result skips the
                // hand-off below.
                c.A0 = 2148007936u;
                c.A0 = c.A0 - 10152u;
                c.A1 = c.A0 + 6016u;
                c.RA = 2149214948u;
                RCHI_AllocEntity(c, m);
                c.S0 = c.V0;
                if (c.S0 == 0u)
                {
                    c.A0 = 2u;
                }
                else
                {
                    c.A0 = 2u;
                    c.A1 = c.S1;
                    c.A2 = c.S0;
                    c.RA = 2149214972u;
                    // The routine at that address is called indirectly with 2, this entity and the
                    // new one; afterwards the new entity's halfword 48 is set to 1.
                    Dispatcher.Call(c, m, 2149176032u);
                    c.V0 = 1u;
                    a.WriteU16(c.S0 + 48u, (ushort)c.V0);
                }
                c.A0 = c.S1;
                c.RA = 2149214988u;
                // Runs whether or not allocation succeeded.
                DestroyEntity_rchi(c, m);
                goto L1;
            }
            // Same phase decoding as the spear: 0 initialises and falls into phase 1, 2 goes to
            // L0, and other values return.
            c.V1 = a.ReadU16(c.S1 + 44u);
            if (c.V1 == c.V0)
            {
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
            }
            else
            {
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
                if (c.V0 != 0u)
                {
                    if (c.V1 != 0u)
                    {
                        goto L1;
                    }
                }
                else
                {
                    c.V0 = 2u;
                    if (c.V1 != c.V0)
                    {
                        goto L1;
                    }
                    goto L0;
                }
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 1548u;
                c.RA = 2149215072u;
                RCHI_InitializeEntity(c, m);
                c.V0 = a.ReadU16(c.S1 + 20u);
                // Word 8 becomes 0x40000 when halfword 20 is nonzero and -0x40000 otherwise; the
                // first constant in the else branch is replaced at once.
                if (c.V0 != 0u)
                {
                    c.V0 = 262144u;
                }
                else
                {
                    c.V0 = 262144u;
                    c.V0 = 4294705152u;
                }
                a.WriteU32(c.S1 + 8u, c.V0);
            }
            // Phases 0 and 1 animate with the table at base+5436, and a zero result from
            // RCHI_AnimateEntity triggers func_8019EC4C with argument 2.
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 5436u;
            c.A1 = c.S1;
            c.RA = 2149215112u;
            RCHI_AnimateEntity(c, m);
            if (c.V0 != 0u)
            {
                goto L1;
            }
            c.A0 = 2u;
            c.RA = 2149215128u;
            func_8019EC4C(c, m);
            goto L1;
            L0:
            c.RA = 2149215144u;
            func_8019E3C0(c, m);
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 5452u;
            c.A1 = c.S1;
            c.RA = 2149215160u;
            RCHI_AnimateEntity(c, m);
            L1:
            c.RA = a.ReadU32(c.SP + 24u);
            c.S1 = a.ReadU32(c.SP + 20u);
            c.S0 = a.ReadU32(c.SP + 16u);
            c.SP = c.SP + 32u;
        }
    }
}
