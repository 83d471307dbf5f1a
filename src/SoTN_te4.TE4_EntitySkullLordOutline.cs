/*
 * Three per-call entity handlers, each given an entity record address in A0 and switching on the
 * halfword state at +0x2C. The outline handler copies fields from the record 0xBC bytes below its
 * own and steps through substates in +0x2E. On every 16th count of +0x80 it makes a child with A0
 * = 0x26 that inherits its fields. The flame handler obtains an index through a function pointer,
 * fills a 52-byte record it keeps at +0x7C, and rewrites eight halfwords of that record each call
 * from the record 0x178 bytes below. The piece handler seeds +0x8 and +0xC from Random_te4, rcos
 * and rsin, then steps +0xC and +0x1E; all three save S0, S1, S2 and RA in a 0x20-byte frame and
 * restore them at one shared exit.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
    public static partial class SoTN_te4
    {
        /// <summary>
        /// Outline handler: the entity stays in S0 for the whole call, and +0x2C selects 0 = set
        /// up, 1 = follow, 2 = fade out; any other value returns with nothing changed.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void TE4_EntitySkullLordOutline(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;
            // The saved S0, S1, S2 and RA are reloaded only at lbl_return_te4, so every path must
            // leave through that label.
            c.SP -= 0x20U;
            mem.WriteU32(c.SP + 0x10U, c.S0);
            c.S0 = c.A0;
            mem.WriteU32(c.SP + 0x1CU, c.RA);
            mem.WriteU32(c.SP + 0x18U, c.S2);
            mem.WriteU32(c.SP + 0x14U, c.S1);
            c.V1 = mem.ReadU16(c.S0 + 0x2CU);
            c.V0 = 0x1U;
            if (c.V1 != c.V0)
            {
                c.V0 = c.V1 < 0x2UL ? 1U : 0U;
                if (c.V0 != 0)
                {
                    if (c.V1 != 0)
                    {
                        goto lbl_return_te4;
                    }
                }
                else
                {
                    c.V0 = 0x2U;
                    if (c.V1 != c.V0)
                    {
                        goto lbl_return_te4;
                    }

                    goto lbl_fadeOut_te4;
                }

                c.A0 = 0x80180000U;
                c.A0 = c.A0 + 0x9B0U;
                c.RA = 0x801CCE48U;
                TE4_InitializeEntity(c, m);
                // +0x30 is read after TE4_InitializeEntity (called with the fixed address
                // 0x801809B0), so the branch sees whatever value is there once that call has run.
                c.V1 = mem.ReadU16(c.S0 + 0x30U);
                c.V0 = 0x3U;
                mem.WriteU8(c.S0 + 0x19U, (byte)c.V0);
                c.V0 = 0x70U;
                mem.WriteU16(c.S0 + 0x3CU, 0);
                // Nonzero +0x30: state becomes 2, +0x19 is rebuilt from the 3 just written with
                // bit 0x8 added (0x0B), and +0x30 is copied to +0x56. The call then returns, so
                // the next call goes straight to lbl_fadeOut_te4.
                if (c.V1 != 0)
                {
                    mem.WriteU8(c.S0 + 0x18U, (byte)c.V0);
                    c.V0 = 0x2U;
                    mem.WriteU16(c.S0 + 0x2CU, (ushort)c.V0);
                    c.V0 = mem.ReadU8(c.S0 + 0x19U);
                    c.V1 = mem.ReadU16(c.S0 + 0x30U);
                    c.V0 = c.V0 | 0x8U;
                    mem.WriteU8(c.S0 + 0x19U, (byte)c.V0);
                    mem.WriteU16(c.S0 + 0x56U, (ushort)c.V1);
                    goto lbl_return_te4;
                }
                else
                {
                    // Zero +0x30: +0x1A and +0x1C start at 0x1E0, and control falls through into
                    // the follow step in this same call.
                    mem.WriteU8(c.S0 + 0x18U, (byte)c.V0);
                    c.V0 = 0x1E0U;
                    mem.WriteU16(c.S0 + 0x1CU, (ushort)c.V0);
                    mem.WriteU16(c.S0 + 0x1AU, (ushort)c.V0);
                }
            }

            c.A0 = 0x80180000U;
            c.A0 = c.A0 + 0x1C34U;
            c.A1 = c.S0;
            c.RA = 0x801CCEA0U;
            TE4_AnimateEntity(c, m);
            // S0-0x96 is +0x26 of the record at S1 (0xBC bytes below); S1 is set on both branches
            // because later steps read it. Unless that halfword is 0x25, the outline destroys
            // itself.
            c.V1 = mem.ReadU16(c.S0 - 0x96U);
            c.V0 = 0x25U;
            if (c.V1 != c.V0)
            {
                c.S1 = c.S0 - 0xBCU;
                goto lbl_destroy_te4;
            }

            c.S1 = c.S0 - 0xBCU;
            // S0-0xA8, S0-0xBA and S0-0xB6 are +0x14, +0x2 and +0x6 of the record at S1 and are
            // copied to the same offsets here; the counter at +0x80 is incremented before its bit
            // 0x2 is tested.
            c.V1 = mem.ReadU16(c.S0 - 0xA8U);
            c.A0 = mem.ReadU16(c.S0 - 0xBAU);
            c.V0 = mem.ReadU16(c.S0 + 0x80U);
            c.A1 = mem.ReadU16(c.S0 - 0xB6U);
            c.V0 = c.V0 + 0x1U;
            mem.WriteU16(c.S0 + 0x80U, (ushort)c.V0);
            c.V0 = c.V0 & 0x2U;
            mem.WriteU16(c.S0 + 0x14U, (ushort)c.V1);
            mem.WriteU16(c.S0 + 0x2U, (ushort)c.A0);
            // Both branches store +0x6 identically, and only the ±3 on +0x2 differs. Counter
            // values 1 to 6 give -3, +3, +3, -3, -3, +3, so the offset changes sign every two
            // calls.
            if (c.V0 != 0)
            {
                mem.WriteU16(c.S0 + 0x6U, (ushort)c.A1);
                c.V0 = mem.ReadU16(c.S0 + 0x2U);
                c.V0 = c.V0 + 0x3U;
            }
            else
            {
                mem.WriteU16(c.S0 + 0x6U, (ushort)c.A1);
                c.V0 = mem.ReadU16(c.S0 + 0x2U);
                c.V0 = c.V0 - 0x3U;
            }

            mem.WriteU16(c.S0 + 0x2U, (ushort)c.V0);
            // Substate at +0x2E: 0 runs the rcos step, 1 raises +0x6C, 2 goes to lbl_shrink_te4,
            // and 3 or more goes only to lbl_spawnTrail_te4.
            c.V1 = mem.ReadU16(c.S0 + 0x2EU);
            c.V0 = 0x1U;
            if (c.V1 != c.V0)
            {
                c.V0 = c.V1 < 0x2UL ? 1U : 0U;
                if (c.V0 != 0)
                {
                    if (c.V1 != 0)
                    {
                        goto lbl_spawnTrail_te4;
                    }
                }
                else
                {
                    c.V0 = 0x2U;
                    if (c.V1 != c.V0)
                    {
                        goto lbl_spawnTrail_te4;
                    }

                    goto lbl_shrink_te4;
                }

                // The sign-extended counter is the rcos argument; S2 = 128 is the +0x6C byte a
                // child spawned in this call will receive.
                c.A0 = (uint)(short)mem.ReadU16(c.S0 + 0x80U);
                c.S2 = 128U;
                c.RA = 0x801CCF40U;
                SoTN_main.rcos(c, m);
                // Shifting left 6 and then arithmetically right 12 divides the rcos result by 64
                // before adding 0x1E0. E.g. 4096 gives 64, so +0x1C becomes 0x220, while -4096
                // gives 0x1A0.
                c.V0 = c.V0 << 6;
                c.V1 = (uint)((int)c.V0 >> 12);
                c.V0 = c.V1 + 0x1E0U;
                mem.WriteU16(c.S0 + 0x1CU, (ushort)c.V0);
                // Once bit 0x100 of the followed record's +0x34 word is set, +0x1A and +0x1C
                // return to 0x1E0, +0x6C becomes 0x80, and the substate advances to 1 through
                // lbl_nextStep_te4.
                c.V0 = mem.ReadU32(c.S1 + 0x34U);
                c.V0 = c.V0 & 0x100U;
                if (c.V0 == 0)
                {
                    c.V0 = 0x1E0U;
                    goto lbl_spawnTrail_te4;
                }

                c.V0 = 0x1E0U;
                mem.WriteU16(c.S0 + 0x1CU, (ushort)c.V0);
                mem.WriteU16(c.S0 + 0x1AU, (ushort)c.V0);
                c.V0 = mem.ReadU16(c.S0 + 0x2EU);
                c.V1 = 0x80U;
                mem.WriteU8(c.S0 + 0x6CU, (byte)c.V1);
                goto lbl_nextStep_te4;
            }

            // S2 keeps +0x6C from before the +2, so a child spawned this call gets the older
            // value. Starting from 0x80, 56 calls reach 240, which still passes the < 0xF1 test;
            // the 57th reaches 242 and moves the substate to 2.
            c.V0 = mem.ReadU8(c.S0 + 0x6CU);
            c.S2 = mem.ReadU8(c.S0 + 0x6CU);
            c.V0 = c.V0 + 0x2U;
            mem.WriteU8(c.S0 + 0x6CU, (byte)c.V0);
            c.V0 = mem.ReadU8(c.S0 + 0x6CU);
            c.V0 = c.V0 < 0xF1UL ? 1U : 0U;
            if (c.V0 != 0)
            {
                goto lbl_spawnTrail_te4;
            }

            c.V0 = mem.ReadU16(c.S0 + 0x2EU);

            // Shared by substates 0 and 1: V0 already holds the current +0x2E, so this stores it
            // plus one.
            lbl_nextStep_te4:
            c.V0 = c.V0 + 0x1U;
            mem.WriteU16(c.S0 + 0x2EU, (ushort)c.V0);
            goto lbl_spawnTrail_te4;

            // Adding 0xFF lowers the +0x6C byte by one with wraparound, so 0 becomes 0xFF rather
            // than triggering the zero test.
            lbl_shrink_te4:
            c.V0 = mem.ReadU8(c.S0 + 0x6CU);
            c.V1 = (uint)(short)mem.ReadU16(c.S0 + 0x1AU);
            c.V0 = c.V0 + 0xFFU;
            mem.WriteU8(c.S0 + 0x6CU, (byte)c.V0);
            c.V0 = mem.ReadU8(c.S0 + 0x6CU);
            c.V1 = c.V1 - 0x8U;
            // V0 becomes the destroy flag. It is set when +0x6C has just reached 0, or when +0x1A
            // or +0x1C minus 8 goes negative, in which case that field is clamped to 0. From 0x1E0
            // (480) a field reaches exactly 0 on the 60th step without setting the flag and goes
            // negative on the 61st.
            if ((int)c.V1 >= 0)
            {
                c.V0 = c.V0 < 0x1UL ? 1U : 0U;
            }
            else
            {
                c.V0 = c.V0 < 0x1UL ? 1U : 0U;
                c.V0 = 0x1U;
                c.V1 = 0U;
            }

            mem.WriteU16(c.S0 + 0x1AU, (ushort)c.V1);
            c.V1 = (uint)(short)mem.ReadU16(c.S0 + 0x1CU);
            c.V1 = c.V1 - 0x8U;
            if ((int)c.V1 < 0)
            {
                c.V0 = 0x1U;
                c.V1 = 0U;
            }

            // With the flag set, +0x1C is still stored before TE4_DestroyEntity; otherwise the
            // reduced values stay and the step continues to lbl_spawnTrail_te4.
            if (c.V0 != 0)
            {
                mem.WriteU16(c.S0 + 0x1CU, (ushort)c.V1);
                goto lbl_destroy_te4;
            }

            mem.WriteU16(c.S0 + 0x1CU, (ushort)c.V1);

            // Spawning happens only when the low four bits of the +0x80 counter are zero, i.e. at
            // counts 16, 32, 48 and so on.
            lbl_spawnTrail_te4:
            c.V0 = mem.ReadU16(c.S0 + 0x80U);
            c.V0 = c.V0 & 0xFU;
            if (c.V0 != 0)
            {
                goto lbl_return_te4;
            }

            // TE4_AllocEntity gets A0 = 0x8007D308 and A1 = 0x1780 bytes above it; a zero result
            // skips the spawn and returns.
            c.A0 = 0x80080000U;
            c.A0 = c.A0 - 0x2CF8U;
            c.A1 = c.A0 + 0x1780U;
            c.RA = 0x801CD028U;
            TE4_AllocEntity(c, m);
            c.S1 = c.V0;
            if (c.S1 == 0)
            {
                c.A0 = 0x26U;
                goto lbl_return_te4;
            }

            // The new slot is filled by TE4_CreateEntityFromEntity with A0 = 0x26 and this entity
            // as source. It then gets this entity's +0x56 in its +0x30, copies of +0x14, +0x1A,
            // +0x1C and +0x24, and S2 as its +0x6C byte.
            c.A0 = 0x26U;
            c.A1 = c.S0;
            c.A2 = c.S1;
            c.RA = 0x801CD040U;
            TE4_CreateEntityFromEntity(c, m);
            c.V0 = mem.ReadU16(c.S0 + 0x56U);
            mem.WriteU16(c.S1 + 0x30U, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.S0 + 0x14U);
            mem.WriteU16(c.S1 + 0x14U, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.S0 + 0x1AU);
            mem.WriteU16(c.S1 + 0x1AU, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.S0 + 0x1CU);
            mem.WriteU8(c.S1 + 0x6CU, (byte)c.S2);
            mem.WriteU16(c.S1 + 0x1CU, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.S0 + 0x24U);
            mem.WriteU16(c.S1 + 0x24U, (ushort)c.V0);
            goto lbl_return_te4;

            // State 2 lowers +0x6C by 4 each call and stores it while the result stays above 0.
            // E.g. 10 becomes 6, but 4 or 3 reach 0 or -1 and the entity is destroyed instead.
            lbl_fadeOut_te4:
            c.V1 = mem.ReadU8(c.S0 + 0x6CU);
            c.V1 = c.V1 - 0x4U;
            if ((int)c.V1 > 0)
            {
                goto lbl_storeFade_te4;
            }

            lbl_destroy_te4:
            c.A0 = c.S0;
            c.RA = 0x801CD098U;
            TE4_DestroyEntity(c, m);
            goto lbl_return_te4;

            lbl_storeFade_te4:
            mem.WriteU8(c.S0 + 0x6CU, (byte)c.V1);

            lbl_return_te4:
            c.RA = mem.ReadU32(c.SP + 0x1CU);
            c.S2 = mem.ReadU32(c.SP + 0x18U);
            c.S1 = mem.ReadU32(c.SP + 0x14U);
            c.S0 = mem.ReadU32(c.SP + 0x10U);
            c.SP = c.SP + 0x20U;
        }

        /// <summary>
        /// Flame handler: the entity stays in S2, and +0x2C selects 0 = set up, 1 = follow, 2 =
        /// spawn then destroy; any other value returns.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void TE4_EntitySkullLordFlames(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;
            c.SP -= 0x20U;
            mem.WriteU32(c.SP + 0x18U, c.S2);
            c.S2 = c.A0;
            mem.WriteU32(c.SP + 0x1CU, c.RA);
            mem.WriteU32(c.SP + 0x14U, c.S1);
            mem.WriteU32(c.SP + 0x10U, c.S0);
            c.V1 = mem.ReadU16(c.S2 + 0x2CU);
            c.V0 = 0x1U;
            if (c.V1 != c.V0)
            {
                c.V0 = c.V1 < 0x2UL ? 1U : 0U;
                if (c.V0 != 0)
                {
                    if (c.V1 != 0)
                    {
                        goto lbl_return_te4;
                    }
                }
                else
                {
                    c.V0 = 0x2U;
                    if (c.V1 != c.V0)
                    {
                        goto lbl_return_te4;
                    }

                    goto lbl_spawnSpark_te4;
                }

                c.A0 = 0x80180000U;
                c.A0 = c.A0 + 0x9B0U;
                c.RA = 0x801CD124U;
                TE4_InitializeEntity(c, m);
                c.A0 = 0x6U;
                c.V0 = 0x1CFU;
                mem.WriteU16(c.S2 + 0x16U, (ushort)c.V0);
                c.V0 = 0x4U;
                mem.WriteU16(c.S2 + 0x56U, (ushort)c.V0);
                // Calls through the function pointer stored at 0x8003C6B4 with A0 = 6 and A1 = 1.
                // The low 16 bits of the result, sign-extended, are an index, and -1 destroys the
                // entity before any record is written.
                c.V0 = 0x80040000U;
                c.V0 = mem.ReadU32(c.V0 - 0x394CU);
                c.A1 = 0x1U;
                c.RA = 0x801CD14CU;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = c.V0 << 16;
                c.A0 = (uint)((int)c.V0 >> 16);
                c.V0 = 0xFFFFFFFFU;
                if (c.A0 == c.V0)
                {
                    c.V0 = c.A0 << 1;
                    goto lbl_destroy_te4;
                }

                // The index is multiplied by 52 using shifts and adds: 2a, +a = 3a, ×4 = 12a, +a =
                // 13a, ×4 = 52a. E.g. index 2 gives 104, so the record starts at 0x80086A9C + 104
                // = 0x80086B04.
                c.V0 = c.A0 << 1;
                c.V0 = c.V0 + c.A0;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.A0;
                c.V0 = c.V0 << 2;
                c.V1 = 0x80080000U;
                c.V1 = c.V1 + 0x6A9CU;
                c.A2 = c.V0 + c.V1;
                // The index goes to +0x64 and the record address to +0x7C, which the follow step
                // reads back every call; bit 0x800000 is set in the +0x34 word.
                c.V0 = mem.ReadU32(c.S2 + 0x34U);
                c.V1 = 0x800000U;
                mem.WriteU32(c.S2 + 0x64U, c.A0);
                mem.WriteU32(c.S2 + 0x7CU, c.A2);
                c.V0 = c.V0 | c.V1;
                mem.WriteU32(c.S2 + 0x34U, c.V0);
                // Fixed values fill the record, most of them written in pairs at two offsets;
                // +0x26 gets this entity's +0x24 plus one.
                c.V0 = 0x4U;
                mem.WriteU8(c.A2 + 0x7U, (byte)c.V0);
                c.V0 = 0x13U;
                mem.WriteU16(c.A2 + 0x1AU, (ushort)c.V0);
                c.V0 = 0x16DU;
                mem.WriteU16(c.A2 + 0xEU, (ushort)c.V0);
                c.V0 = 0x40U;
                mem.WriteU8(c.A2 + 0x24U, (byte)c.V0);
                mem.WriteU8(c.A2 + 0xCU, (byte)c.V0);
                c.V0 = 0x47U;
                mem.WriteU8(c.A2 + 0x30U, (byte)c.V0);
                mem.WriteU8(c.A2 + 0x18U, (byte)c.V0);
                c.V0 = 0x70U;
                mem.WriteU8(c.A2 + 0x19U, (byte)c.V0);
                mem.WriteU8(c.A2 + 0xDU, (byte)c.V0);
                c.V0 = 0x77U;
                mem.WriteU8(c.A2 + 0x31U, (byte)c.V0);
                mem.WriteU8(c.A2 + 0x25U, (byte)c.V0);
                c.V0 = mem.ReadU16(c.S2 + 0x24U);
                c.V1 = 0x2U;
                mem.WriteU16(c.A2 + 0x32U, (ushort)c.V1);
                c.V0 = c.V0 + 0x1U;
                mem.WriteU16(c.A2 + 0x26U, (ushort)c.V0);
            }

            // S0 points 0x178 bytes below this entity, so S2-0x176, -0x164 and -0x122 are that
            // record's +0x2, +0x14 and +0x56; its +0x14 is copied here.
            c.S1 = (uint)(short)mem.ReadU16(c.S2 - 0x176U);
            c.V0 = mem.ReadU16(c.S2 - 0x164U);
            c.V1 = (uint)(short)mem.ReadU16(c.S2 - 0x122U);
            mem.WriteU16(c.S2 + 0x14U, (ushort)c.V0);
            c.V0 = 0x1U;
            // If the followed +0x56 is 1, the offsets are ±2 on +0x2 and -5 on +0x6; otherwise
            // they are ±1 and -9. The sign depends on whether +0x14 is nonzero. E.g. +0x2 = 100,
            // nonzero +0x14, +0x56 = 1 and +0x6 = 50 store 102 and 45.
            if (c.V1 != c.V0)
            {
                c.S0 = c.S2 - 0x178U;
            }
            else
            {
                c.S0 = c.S2 - 0x178U;
                c.V0 = mem.ReadU16(c.S2 - 0x164U);
                if (c.V0 != 0)
                {
                    c.S1 = c.S1 + 0x2U;
                }
                else
                {
                    c.S1 = c.S1 - 0x2U;
                }

                c.V0 = (uint)(short)mem.ReadU16(c.S0 + 0x6U);
                c.V1 = c.V0 - 0x5U;
                goto lbl_setPosition_te4;
            }

            c.V0 = mem.ReadU16(c.S2 - 0x164U);
            if (c.V0 != 0)
            {
                c.S1 = c.S1 + 0x1U;
            }
            else
            {
                c.S1 = c.S1 - 0x1U;
            }

            c.V0 = (uint)(short)mem.ReadU16(c.S0 + 0x6U);
            c.V1 = c.V0 - 0x9U;
            lbl_setPosition_te4:;
            mem.WriteU16(c.S2 + 0x2U, (ushort)c.S1);
            mem.WriteU16(c.S2 + 0x6U, (ushort)c.V1);
            // The flame destroys itself unless the followed +0x26 is 0x25. Bit 0x100 in that
            // record's +0x34 bumps this state, yet the rest of the step still runs this call.
            c.V1 = mem.ReadU16(c.S0 + 0x26U);
            c.V0 = 0x25U;
            if (c.V1 != c.V0)
            {
                goto lbl_destroy_te4;
            }

            c.V0 = mem.ReadU32(c.S0 + 0x34U);
            c.V0 = c.V0 & 0x100U;
            if (c.V0 != 0)
            {
                c.V0 = mem.ReadU16(c.S2 + 0x2CU);
                c.V0 = c.V0 + 0x1U;
                mem.WriteU16(c.S2 + 0x2CU, (ushort)c.V0);
            }

            // TE4_GetAngleBetweenEntities compares this entity with the fixed address 0x80072E88;
            // its result, sign-extended from 16 bits, is the argument to both rcos and rsin.
            c.A1 = 0x80070000U;
            c.A1 = c.A1 + 0x2E88U;
            c.A0 = c.S2;
            c.RA = 0x801CD2A8U;
            TE4_GetAngleBetweenEntities(c, m);
            c.S0 = c.V0 << 16;
            c.S0 = (uint)((int)c.S0 >> 16);
            c.A0 = c.S0;
            c.RA = 0x801CD2B8U;
            SoTN_main.rcos(c, m);
            // The rcos result is scaled by 4/4096 into S1. Adding the sign bit before the
            // arithmetic shift halves it with rounding toward zero (-3 gives -1), and only that
            // half is added to +0x2. S1 then becomes the full value plus the new +0x2; e.g. 4096
            // gives 4, +0x2 goes from 100 to 102, and S1 = 106.
            c.V0 = c.V0 << 2;
            c.S1 = (uint)((int)c.V0 >> 12);
            c.A0 = c.S0;
            c.V0 = c.V0 >> 31;
            c.V0 = c.S1 + c.V0;
            c.V1 = mem.ReadU16(c.S2 + 0x2U);
            c.V0 = (uint)((int)c.V0 >> 1);
            c.V1 = c.V1 + c.V0;
            c.V0 = c.V1 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.S1 = c.S1 + c.V0;
            mem.WriteU16(c.S2 + 0x2U, (ushort)c.V1);
            c.RA = 0x801CD2ECU;
            SoTN_main.rsin(c, m);
            // The rsin result is divided by 4096 and added to +0x6 without storing it. The record
            // then gets S1-3 at +0x8 and +0x20, S1+3 at +0x14 and +0x2C, that sum minus 3 at +0xA
            // and +0x16, and that sum plus 3 at +0x22 and +0x2E.
            c.A0 = c.S1 - 0x3U;
            c.A1 = c.S1 + 0x3U;
            c.V0 = (uint)((int)c.V0 >> 12);
            c.V1 = (uint)(short)mem.ReadU16(c.S2 + 0x6U);
            c.A2 = mem.ReadU32(c.S2 + 0x7CU);
            c.V1 = c.V1 + c.V0;
            c.V0 = c.V1 - 0x3U;
            c.V1 = c.V1 + 0x3U;
            mem.WriteU16(c.A2 + 0x20U, (ushort)c.A0);
            mem.WriteU16(c.A2 + 0x8U, (ushort)c.A0);
            mem.WriteU16(c.A2 + 0x2CU, (ushort)c.A1);
            mem.WriteU16(c.A2 + 0x14U, (ushort)c.A1);
            mem.WriteU16(c.A2 + 0x16U, (ushort)c.V0);
            mem.WriteU16(c.A2 + 0xAU, (ushort)c.V0);
            mem.WriteU16(c.A2 + 0x2EU, (ushort)c.V1);
            mem.WriteU16(c.A2 + 0x22U, (ushort)c.V1);
            goto lbl_return_te4;

            // A successful allocation is filled from this entity with A0 = 2 and given +0x30 = 2
            // plus this entity's +0x24. Whether or not allocation succeeds, the flame then
            // destroys itself.
            lbl_spawnSpark_te4:
            c.A0 = 0x80080000U;
            c.A0 = c.A0 - 0x2CF8U;
            c.A1 = c.A0 + 0x1780U;
            c.RA = 0x801CD348U;
            TE4_AllocEntity(c, m);
            c.S0 = c.V0;
            if (c.S0 == 0)
            {
                c.A0 = 0x2U;
            }
            else
            {
                c.A0 = 0x2U;
                c.A1 = c.S2;
                c.A2 = c.S0;
                c.RA = 0x801CD360U;
                TE4_CreateEntityFromEntity(c, m);
                c.V1 = mem.ReadU16(c.S2 + 0x24U);
                c.V0 = 0x2U;
                mem.WriteU16(c.S0 + 0x30U, (ushort)c.V0);
                mem.WriteU16(c.S0 + 0x24U, (ushort)c.V1);
            }

            lbl_destroy_te4:
            c.A0 = c.S2;
            c.RA = 0x801CD378U;
            TE4_DestroyEntity(c, m);

            lbl_return_te4:
            c.RA = mem.ReadU32(c.SP + 0x1CU);
            c.S2 = mem.ReadU32(c.SP + 0x18U);
            c.S1 = mem.ReadU32(c.SP + 0x14U);
            c.S0 = mem.ReadU32(c.SP + 0x10U);
            c.SP = c.SP + 0x20U;
        }

        /// <summary>
        /// Piece handler: the entity stays in S2, and +0x2C selects 0 = set up, 1 = move; any other
        /// value returns.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void TE4_EntitySkullLordPieces(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;
            c.SP -= 0x20U;
            mem.WriteU32(c.SP + 0x18U, c.S2);
            c.S2 = c.A0;
            mem.WriteU32(c.SP + 0x1CU, c.RA);
            mem.WriteU32(c.SP + 0x14U, c.S1);
            mem.WriteU32(c.SP + 0x10U, c.S0);
            c.V1 = mem.ReadU16(c.S2 + 0x2CU);
            if (c.V1 != 0)
            {
                c.V0 = 0x1U;
                if (c.V1 != c.V0)
                {
                    goto lbl_return_te4;
                }

                goto lbl_move_te4;
            }
            else
            {
                c.V0 = 0x1U;
            }

            c.A0 = 0x80180000U;
            c.A0 = c.A0 + 0x9B0U;
            c.RA = 0x801CD3D4U;
            TE4_InitializeEntity(c, m);
            c.V0 = mem.ReadU32(c.S2 + 0x34U);
            c.V1 = 0x80000000U;
            c.V0 = c.V0 | c.V1;
            mem.WriteU32(c.S2 + 0x34U, c.V0);
            c.RA = 0x801CD3E8U;
            // Random_te4 & 3 yields 0 to 3, and 3 is folded into 2, so +0x56 becomes 9, 10 or 11.
            Random_te4(c, m);
            c.S1 = c.V0 & 0x3U;
            c.V0 = 0x3U;
            if (c.S1 == c.V0)
            {
                c.S1 = 0x2U;
            }

            // The signed +0x82 halfword is the argument for both rcos and rsin; the first factor
            // is Random_te4 & 0xF plus 2, giving 2 to 17.
            c.S0 = mem.ReadU16(c.S2 + 0x82U);
            c.V0 = c.S1 + 0x9U;
            mem.WriteU16(c.S2 + 0x56U, (ushort)c.V0);
            c.RA = 0x801CD40CU;
            Random_te4(c, m);
            c.V0 = c.V0 & 0xFU;
            c.S1 = c.V0 + 0x2U;
            c.S0 = c.S0 << 16;
            c.S0 = (uint)((int)c.S0 >> 16);
            c.A0 = c.S0;
            c.RA = 0x801CD424U;
            SoTN_main.rcos(c, m);
            // Only the low 32 bits of the product (LO) are stored; e.g. an rcos result of 4096 and
            // a factor of 5 store 20480 at +0x8.
            long cosProduct = (long)(int)c.S1 * (long)(int)c.V0;
            c.LO = (uint)cosProduct;
            c.HI = (uint)(cosProduct >> 32);
            c.V0 = c.LO;
            mem.WriteU32(c.S2 + 0x8U, c.V0);
            c.RA = 0x801CD434U;
            // The second factor is 32 minus Random_te4 & 0x1F, giving 1 to 32, and it is negated
            // before the multiply, so a positive rsin result stores a negative +0xC.
            Random_te4(c, m);
            c.V0 = c.V0 & 0x1FU;
            c.V1 = 0x20U;
            c.S1 = c.V1 - c.V0;
            c.A0 = c.S0;
            c.RA = 0x801CD448U;
            SoTN_main.rsin(c, m);
            c.V1 = 0U - c.S1;
            long sinProduct = (long)(int)c.V1 * (long)(int)c.V0;
            c.LO = (uint)sinProduct;
            c.HI = (uint)(sinProduct >> 32);
            c.V0 = 0x30U;
            mem.WriteU8(c.S2 + 0x18U, (byte)c.V0);
            c.V0 = 0x4U;
            mem.WriteU8(c.S2 + 0x19U, (byte)c.V0);
            c.V0 = c.LO;
            mem.WriteU32(c.S2 + 0xCU, c.V0);
            goto lbl_return_te4;

            // After func_801C2B70, +0xC gains 0x2000 every call; e.g. -0x10000 reaches 0 after 8
            // calls.
            lbl_move_te4:
            c.RA = 0x801CD474U;
            func_801C2B70(c, m);
            c.V0 = mem.ReadU32(c.S2 + 0xCU);
            c.V1 = mem.ReadU32(c.S2 + 0x8U);
            c.V0 = c.V0 + 0x2000U;
            // A positive +0x8 adds 0x80 to +0x1E, and zero or negative subtracts 0x80; the
            // halfword wraps on overflow.
            if ((int)c.V1 <= 0)
            {
                mem.WriteU32(c.S2 + 0xCU, c.V0);
            }
            else
            {
                mem.WriteU32(c.S2 + 0xCU, c.V0);
                c.V0 = mem.ReadU16(c.S2 + 0x1EU);
                c.V0 = c.V0 + 0x80U;
                goto lbl_setRotation_te4;
            }

            c.V0 = mem.ReadU16(c.S2 + 0x1EU);
            c.V0 = c.V0 - 0x80U;
            lbl_setRotation_te4:;
            mem.WriteU16(c.S2 + 0x1EU, (ushort)c.V0);

            lbl_return_te4:
            c.RA = mem.ReadU32(c.SP + 0x1CU);
            c.S2 = mem.ReadU32(c.SP + 0x18U);
            c.S1 = mem.ReadU32(c.SP + 0x14U);
            c.S0 = mem.ReadU32(c.SP + 0x10U);
            c.SP = c.SP + 0x20U;
        }
    }
}
