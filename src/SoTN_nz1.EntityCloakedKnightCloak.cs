/*
 * Three per-frame entity update routines run against an emulated CPU state (CpuContext registers
 * plus PSMemory). Each one takes the entity address in A0, saves the registers it uses and RA on
 * the emulated stack, reads the entity's step halfword at +44, and restores those registers before
 * leaving. The cloak and aura run a one-time setup on step 0 and then follow another entity each
 * frame: the cloak follows the block 188 bytes before it, and the aura follows the one whose
 * address is stored at its +128. Each of the two also destroys itself when that entity's halfword
 * at +38 stops reading 59. The sword checks the entity 376 bytes back, then runs the block for its
 * step through a table of code addresses read from memory, and creates a copy of itself in the
 * 188-byte slot after it during setup. Before each call, c.RA is loaded with a return address.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
    // NZ1 overlay: Cloaked Knight cloak, aura and sword entities.
    public static partial class SoTN_nz1
    {
        // =========================================================================
        // EntityCloakedKnightCloak
        // =========================================================================
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityCloakedKnightCloak(CpuContext c, IMemory m)
        {
            // IMemory is cast to PSMemory for the typed reads and writes; any other IMemory
            // implementation makes this cast throw.
            var ram = (PSMemory)m;
            // 32-byte frame: S0, S1, S2 and RA are saved at +16..+28 and reloaded at L_80164298,
            // so the caller gets them back unchanged.
            c.SP -= 32u;
            ram.WriteU32(c.SP + 24u, c.S2);
            // S2 keeps the entity address for the whole method, because A0 is reused as an
            // argument register for every call.
            c.S2 = c.A0;
            ram.WriteU32(c.SP + 28u, c.RA);
            ram.WriteU32(c.SP + 20u, c.S1);
            ram.WriteU32(c.SP + 16u, c.S0);
            // Halfword +44 is the step. Step 0 runs setup and then the step-1 body in the same
            // call, step 1 jumps straight to L_80163C40, and any other value goes to the epilogue
            // and does nothing.
            c.V1 = ram.ReadU16(c.S2 + 44u);
            if (c.V1 == 0u)
            {
                c.V0 = 1u;
            }
            else
            {
                c.V0 = 1u;
                if (c.V1 != c.V0)
                {
                    goto L_80164298;
                }

                goto L_80163C40;
            }

            // Setup calls InitializeEntity_nz1 with base plus 3060 in A0. It then clears +60, sets
            // byte +25 to 4 and ORs 0x202000 (2097152 | 8192) into the word at +52.
            c.A0 = 2149056512u;
            c.A0 += 3060u;
            c.RA = 2149303568u;
            SoTN_nz1.InitializeEntity_nz1(c, m);
            c.V0 = 2097152u;
            c.V0 |= 8192u;
            c.V1 = ram.ReadU32(c.S2 + 52u);
            c.A0 = 4u;
            ram.WriteU16(c.S2 + 60u, (ushort)0);
            ram.WriteU8(c.S2 + 25u, (byte)c.A0);
            c.V1 |= c.V0;
            ram.WriteU32(c.S2 + 52u, c.V1);
            L_80163C40:
            c.A0 = 2149056512u;
            c.A0 += 8112u;
            c.A1 = c.S2;
            c.RA = 2149303616u;
            SoTN_nz1.AnimateEntity_nz1(c, m);
            // Negative offsets read the block 188 bytes before this entity at its own field
            // offsets. -186 and -182 are that block's +2 and +6, which are copied into this
            // entity's +2 and +6. -180 and -176 are its words at +8 and +12, held in S0 and S1
            // across the calls.
            c.S0 = ram.ReadU32(c.S2 - 180u);
            c.S1 = ram.ReadU32(c.S2 - 176u);
            c.V0 = ram.ReadU16(c.S2 - 186u);
            c.V1 = ram.ReadU16(c.S2 - 182u);
            c.A0 = c.S0;
            c.A1 = 0u - c.S1;
            ram.WriteU16(c.S2 + 2u, (ushort)c.V0);
            ram.WriteU16(c.S2 + 6u, (ushort)c.V1);
            c.RA = 2149303652u;
            SoTN_main.ratan2(c, m);
            // An arithmetic shift by 16 keeps the signed upper halfword of each word. Both results
            // are squared and summed into A0 for SquareRoot0. For example, upper halves 3 and -4
            // give 9 + 16 = 25.
            c.S0 = (uint)((int)c.S0 >> 16);
            long multTmp1 = (long)(int)c.S0 * (long)(int)c.S0;
            c.LO = (uint)multTmp1;
            c.HI = (uint)(multTmp1 >> 32);
            c.A1 = c.LO;
            c.S1 = (uint)((int)c.S1 >> 16);
            long multTmp0 = (long)(int)c.S1 * (long)(int)c.S1;
            c.LO = (uint)multTmp0;
            c.HI = (uint)(multTmp0 >> 32);
            c.V1 = ram.ReadU16(c.S2 + 30u);
            // S0 becomes the ratan2 angle minus the current halfword at +30, which is how far +30
            // is from that angle.
            c.S0 = c.V0 - c.V1;
            c.A0 = c.LO;
            c.A0 = c.A1 + c.A0;
            c.RA = 2149303700u;
            SoTN_main.SquareRoot0(c, m);
            // Shifting left and then arithmetic right by 16 sign-extends the low halfword of the
            // difference, so 0x0001FFC0 is treated as -64.
            c.S0 <<= (int)(16 & 31);
            c.S0 = (uint)((int)c.S0 >> 16);
            // +30 is moved by (difference × SquareRoot0 result) >> 4. A difference of 64 with a
            // result of 2 gives 128 >> 4 = 8 added to +30.
            long multTmp = (long)(int)c.S0 * (long)(int)c.V0;
            c.LO = (uint)multTmp;
            c.HI = (uint)(multTmp >> 32);
            // StepTowards_nz1 is then called with the address of +30, 0 and 32.
            c.A0 = c.S2 + 30u;
            c.A1 = 0u;
            c.A2 = 32u;
            c.V1 = ram.ReadU16(c.S2 + 30u);
            c.V0 = c.LO;
            c.V0 = (uint)((int)c.V0 >> 4);
            c.V0 += c.V1;
            ram.WriteU16(c.S2 + 30u, (ushort)c.V0);
            c.RA = 2149303748u;
            SoTN_nz1.StepTowards_nz1(c, m);
            // The cloak survives only while the preceding block's +38 (at -150) reads 59; any
            // other value destroys it this frame.
            c.V1 = ram.ReadU16(c.S2 - 150u);
            c.V0 = 59u;
            if (c.V1 != c.V0)
            {
                c.A0 = c.S2;
                c.RA = 2149303772u;
                SoTN_nz1.DestroyEntity_nz1(c, m);
            }

            // Shared epilogue, reached both for steps above 1 and after the normal body.
            L_80164298:
            c.RA = ram.ReadU32(c.SP + 28u);
            c.S2 = ram.ReadU32(c.SP + 24u);
            c.S1 = ram.ReadU32(c.SP + 20u);
            c.S0 = ram.ReadU32(c.SP + 16u);
            c.SP += 32u;
        }


        // =========================================================================
        // EntityCloakedKnightAura
        // =========================================================================
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityCloakedKnightAura(CpuContext c, IMemory m)
        {
            var ram = (PSMemory)m;
            // 24-byte frame saving S0 and RA. S0 holds the entity address through all the calls.
            c.SP -= 24u;
            ram.WriteU32(c.SP + 16u, c.S0);
            c.S0 = c.A0;
            ram.WriteU32(c.SP + 20u, c.RA);
            // Only step 0 runs setup. Every call, including that one, then runs the per-frame body
            // below.
            c.V0 = ram.ReadU16(c.S0 + 44u);
            if (c.V0 == 0u)
            {
                // Setup calls InitializeEntity_nz1 with base plus 3072, then sets +86 to 1, byte
                // +24 to 48, and both +26 and +28 to 256. It also clears +60, ORs 0x202000 into
                // +52, ORs 11 into byte +25 and increments +22.
                c.A0 = 2149056512u;
                c.A0 += 3072u;
                c.RA = 2149303848u;
                SoTN_nz1.InitializeEntity_nz1(c, m);
                c.A0 = 2097152u;
                c.V0 = 1u;
                ram.WriteU16(c.S0 + 86u, (ushort)c.V0);
                c.V0 = 48u;
                ram.WriteU8(c.S0 + 24u, (byte)c.V0);
                c.V0 = 256u;
                ram.WriteU16(c.S0 + 28u, (ushort)c.V0);
                ram.WriteU16(c.S0 + 26u, (ushort)c.V0);
                c.V0 = ram.ReadU32(c.S0 + 52u);
                c.V1 = 128u;
                // Byte +108 starts at 128 and serves as the countdown that ends the aura below.
                ram.WriteU8(c.S0 + 108u, (byte)c.V1);
                c.V1 = ram.ReadU8(c.S0 + 25u);
                c.A0 |= 8192u;
                ram.WriteU16(c.S0 + 60u, (ushort)0);
                c.V0 |= c.A0;
                ram.WriteU32(c.S0 + 52u, c.V0);
                c.V0 = ram.ReadU16(c.S0 + 22u);
                c.V1 |= 11u;
                ram.WriteU8(c.S0 + 25u, (byte)c.V1);
                c.V0 += 1u;
                ram.WriteU16(c.S0 + 22u, (ushort)c.V0);
            }

            c.A0 = ram.ReadU32(c.S0 + 128u);
            c.V0 = ram.ReadU32(c.A0);
            ram.WriteU32(c.S0, c.V0);
            // +28 grows by 6 per frame and +26 is set equal to it. It grows by another 6 (12 in
            // all) when byte +134 of the followed entity is nonzero, so from 256 the first frame
            // gives 262 or 268.
            c.V0 = ram.ReadU16(c.S0 + 28u);
            c.V1 = ram.ReadU32(c.A0 + 4u);
            c.V0 += 6u;
            ram.WriteU16(c.S0 + 28u, (ushort)c.V0);
            ram.WriteU16(c.S0 + 26u, (ushort)c.V0);
            ram.WriteU32(c.S0 + 4u, c.V1);
            c.V0 = ram.ReadU8(c.A0 + 134u);
            if (c.V0 != 0u)
            {
                c.V0 = ram.ReadU16(c.S0 + 28u);
                c.V0 += 6u;
                ram.WriteU16(c.S0 + 28u, (ushort)c.V0);
                ram.WriteU16(c.S0 + 26u, (ushort)c.V0);
            }

            // Adding 252 to a byte subtracts 4 modulo 256. From 128 the value reads 124 after the
            // setup frame, and 128 − 4n after n frames.
            c.V0 = ram.ReadU8(c.S0 + 108u);
            c.V0 += 252u;
            ram.WriteU8(c.S0 + 108u, (byte)c.V0);
            c.V0 = ram.ReadU8(c.S0 + 108u);
            // The aura is destroyed once byte +108 drops below 32, which from 128 first happens on
            // the 25th call (value 28). Before that, it is destroyed only when the followed
            // entity's +38 is not 59.
            c.V0 = (uint)(c.V0 < 32u ? 1 : 0);
            if (c.V0 != 0u)
            {
                c.V0 = 59u;
            }
            else
            {
                c.V0 = 59u;
                c.V1 = ram.ReadU16(c.A0 + 38u);
                if (c.V1 == c.V0)
                {
                    goto L_80164280;
                }
            }

            c.A0 = c.S0;
            c.RA = 2149304072u;
            SoTN_nz1.DestroyEntity_nz1(c, m);
            // L_80164280 is reached only when the aura survives.
            L_80164280:
            c.RA = ram.ReadU32(c.SP + 20u);
            c.S0 = ram.ReadU32(c.SP + 16u);
            c.SP += 24u;
        }


        // =========================================================================
        // EntityCloakedKnightSword
        // =========================================================================
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityCloakedKnightSword(CpuContext c, IMemory m)
        {
            var ram = (PSMemory)m;
            // 40-byte frame saving S0–S3 and RA. S1 holds this entity's address.
            c.SP -= 40u;
            ram.WriteU32(c.SP + 20u, c.S1);
            c.S1 = c.A0;
            ram.WriteU32(c.SP + 32u, c.RA);
            ram.WriteU32(c.SP + 28u, c.S3);
            ram.WriteU32(c.SP + 24u, c.S2);
            ram.WriteU32(c.SP + 16u, c.S0);
            c.V0 = ram.ReadU16(c.S1 + 48u);
            if (c.V0 == 0u)
            {
                c.V0 = ram.ReadU32(c.S1 - 324u);
                c.V0 &= 256u;
                // If that entity's +52 has bit 256 set, or its +38 is not 59, the sword is forced
                // into step 4: +60 is cleared and SetStep_nz1(4) is called, unless it is already
                // at 4. Otherwise L_80164920 goes straight to dispatch.
                if (c.V0 != 0u)
                {
                    c.S0 = c.S1 - 376u;
                }
                else
                {
                    c.S0 = c.S1 - 376u;
                    c.V1 = ram.ReadU16(c.S1 - 338u);
                    c.V0 = 59u;
                    if (c.V1 == c.V0)
                    {
                        goto L_80164920;
                    }
                }

                c.V1 = ram.ReadU16(c.S1 + 44u);
                c.V0 = 4u;
                if (c.V1 == c.V0)
                {
                    // V0 is set before the jump so that the bounds test at L_801647D0 reads a
                    // valid value.
                    c.V0 = (uint)(c.V1 < 9u ? 1 : 0);
                    goto L_801647D0;
                }

                c.V0 = (uint)(c.V1 < 9u ? 1 : 0);
                ram.WriteU16(c.S1 + 60u, (ushort)0);
                c.A0 = 4u;
                c.RA = 2149304200u;
                SoTN_nz1.SetStep_nz1(c, m);
            }

            L_80164920:
            c.V1 = ram.ReadU16(c.S1 + 44u);
            c.V0 = (uint)(c.V1 < 9u ? 1 : 0);
            L_801647D0:
            if (c.V0 == 0u)
            {
                c.V0 = c.V1 << (int)(2 & 31);
            }
            else
            {
                // Steps 0–8 index a table of 4-byte code addresses (step 5 reads offset 20). The
                // word read is matched against the block addresses below.
                c.V0 = c.V1 << (int)(2 & 31);
                c.At = 2149187584u;
                c.At += c.V0;
                c.V0 = ram.ReadU32(c.At + 23432u);
                switch (c.V0)
                {
                    case 2149304244u:
                        goto L_801647F4;
                    
                    case 2149304336u:
                        goto L_801648D0;
                    
                    case 2149304384u:
                        goto L_80164900;
                    
                    case 2149304552u:
                        goto L_8016495C;
                    
                    case 2149304572u:
                        goto L_80164A24;
                    
                    case 2149304620u:
                        goto L_80164AA0;
                    
                    case 2149304732u:
                        goto L_80164AE8;
                    
                    case 2149304828u:
                        goto L_80164BFC;
                    
                    case 2149305052u:
                        goto L_80164C50;
                    
                    case 2149305148u:
                        goto L_80164C8C;
                    
                    case 2149305300u:
                        goto L_80164D0C;
                    
                    case 2149305356u:
                        goto L_80164D4C;
                }

                // A table word that matches no case is handed to Dispatcher.Call with the
                // registers as they stand, and the method returns right after it.
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                return;
                L_801647F4:
                c.A0 = 2149056512u;
                c.A0 += 3084u;
                c.RA = 2149304260u;
                SoTN_nz1.InitializeEntity_nz1(c, m);
                c.V1 = ram.ReadU16(c.S1 + 48u);
                c.V0 = 7u;
                ram.WriteU16(c.S1 + 86u, (ushort)c.V0);
                c.V0 = 4u;
                // An entity with +48 == 0 calls CreateEntityFromCurrentEntity_nz1 with 61 in A0
                // and the slot 188 bytes ahead in A1. It then sets that slot's +48 (at +236) to 1,
                // so the copy takes the other branch on its own setup.
                if (c.V1 != 0u)
                {
                    ram.WriteU8(c.S1 + 25u, (byte)c.V0);
                }
                else
                {
                    ram.WriteU8(c.S1 + 25u, (byte)c.V0);
                    c.A0 = 61u;
                    c.A1 = c.S1 + 188u;
                    c.RA = 2149304296u;
                    SoTN_nz1.CreateEntityFromCurrentEntity_nz1(c, m);
                    c.V0 = 1u;
                    ram.WriteU16(c.S1 + 236u, (ushort)c.V0);
                    goto L_80164AE8;
                }

                // The copy clears +86, jumps to step 8 by writing +44 directly, and ORs 0x2000
                // into +52.
                c.V0 = ram.ReadU32(c.S1 + 52u);
                c.V1 = 8u;
                ram.WriteU16(c.S1 + 86u, (ushort)0);
                ram.WriteU16(c.S1 + 44u, (ushort)c.V1);
                c.V0 |= 8192u;
                ram.WriteU32(c.S1 + 52u, c.V0);
                goto L_80164AE8;
                L_801648D0:
                c.V0 = ram.ReadU16(c.S0 + 44u);
                c.V0 = (uint)(c.V0 < 3u ? 1 : 0);
                if (c.V0 == 0u)
                {
                    c.V0 = ram.ReadU16(c.S1 + 44u);
                    c.V0 += 1u;
                    ram.WriteU16(c.S1 + 44u, (ushort)c.V0);
                }

                c.V1 = ram.ReadU16(c.S1 - 338u);
                c.V0 = 59u;
                goto L_80164B84;
                L_80164900:
                c.RA = 2149304392u;
                SoTN_nz1.MoveEntity_nz1(c, m);
                c.V1 = (uint)(short)ram.ReadU16(c.S1 + 138u);
                c.V0 = (uint)(short)ram.ReadU16(c.S1 + 2u);
                c.S3 = c.V1 - c.V0;
                long multTmp3 = (long)(int)c.S3 * (long)(int)c.S3;
                c.LO = (uint)multTmp3;
                c.HI = (uint)(multTmp3 >> 32);
                c.V1 = (uint)(short)ram.ReadU16(c.S1 + 142u);
                c.V0 = (uint)(short)ram.ReadU16(c.S1 + 6u);
                c.A1 = c.LO;
                c.S0 = c.V1 - c.V0;
                long multTmp2 = (long)(int)c.S0 * (long)(int)c.S0;
                c.LO = (uint)multTmp2;
                c.HI = (uint)(multTmp2 >> 32);
                c.A0 = c.LO;
                c.A0 = c.A1 + c.A0;
                c.RA = 2149304448u;
                SoTN_main.SquareRoot0(c, m);
                c.S2 = c.V0;
                // The distance is capped at 56, so a distance of 100 becomes 56. Below 4 the step
                // is set to 3, but the velocity is still written this frame.
                c.V0 = (uint)((int)c.S2 < 57 ? 1 : 0);
                if (c.V0 != 0u)
                {
                    c.V0 = (uint)((int)c.S2 < 4 ? 1 : 0);
                }
                else
                {
                    c.V0 = (uint)((int)c.S2 < 4 ? 1 : 0);
                    c.S2 = 56u;
                    c.V0 = (uint)((int)c.S2 < 4 ? 1 : 0);
                }

                if (c.V0 == 0u)
                {
                    c.A0 = c.S0;
                }
                else
                {
                    c.A0 = c.S0;
                    c.A0 = 3u;
                    c.RA = 2149304488u;
                    SoTN_nz1.SetStep_nz1(c, m);
                    c.A0 = c.S0;
                }

                // ratan2 gets dy in A0 and dx in A1. The angle is sign-extended to 16 bits and
                // kept in S0 for both rcos and rsin.
                c.A1 = c.S3;
                c.RA = 2149304500u;
                SoTN_main.ratan2(c, m);
                c.S0 = c.V0 << (int)(16 & 31);
                c.S0 = (uint)((int)c.S0 >> 16);
                c.A0 = c.S0;
                c.RA = 2149304516u;
                SoTN_main.rcos(c, m);
                // Words +8 and +12 become distance × rcos and distance × rsin of that angle, so
                // speed grows with distance up to the cap.
                long multTmp1 = (long)(int)c.S2 * (long)(int)c.V0;
                c.LO = (uint)multTmp1;
                c.HI = (uint)(multTmp1 >> 32);
                c.A0 = c.S0;
                c.V0 = c.LO;
                ram.WriteU32(c.S1 + 8u, c.V0);
                c.RA = 2149304536u;
                SoTN_main.rsin(c, m);
                long multTmp0 = (long)(int)c.S2 * (long)(int)c.V0;
                c.LO = (uint)multTmp0;
                c.HI = (uint)(multTmp0 >> 32);
                c.V0 = c.LO;
                ram.WriteU32(c.S1 + 12u, c.V0);
                goto L_80164AE8;
                L_8016495C:
                c.V0 = ram.ReadU16(c.S1 + 138u);
                c.V1 = ram.ReadU16(c.S1 + 142u);
                ram.WriteU16(c.S1 + 2u, (ushort)c.V0);
                ram.WriteU16(c.S1 + 6u, (ushort)c.V1);
                goto L_80164AE8;
                L_80164A24:
                c.V0 = ram.ReadU32(c.S1 + 52u);
                c.V1 = 3221225472u;
                c.V0 |= c.V1;
                ram.WriteU32(c.S1 + 52u, c.V0);
                c.RA = 2149304592u;
                SoTN_nz1.MoveEntity_nz1(c, m);
                c.V0 = ram.ReadU32(c.S1 + 12u);
                c.V1 = ram.ReadU16(c.S1 + 30u);
                c.V0 += 8192u;
                c.V1 += 128u;
                ram.WriteU32(c.S1 + 12u, c.V0);
                ram.WriteU16(c.S1 + 30u, (ushort)c.V1);
                goto L_80164AE8;
                L_80164AA0:
                c.S0 = ram.ReadU16(c.S1 - 158u);
                c.V0 = ram.ReadU16(c.S1 - 128u);
                c.V1 = ram.ReadU16(c.S1 - 186u);
                c.A1 = ram.ReadU16(c.S1 - 182u);
                c.S0 += 1024u;
                c.S0 <<= (int)(16 & 31);
                c.S0 = (uint)((int)c.S0 >> 16);
                c.A0 = c.S0;
                ram.WriteU16(c.S1 + 60u, (ushort)c.V0);
                ram.WriteU16(c.S1 + 2u, (ushort)c.V1);
                ram.WriteU16(c.S1 + 6u, (ushort)c.A1);
                c.RA = 2149304668u;
                SoTN_main.rcos(c, m);
                c.A0 = c.S0;
                // rcos and rsin results are multiplied by 3 and shifted right by 9, then stored in
                // +16 and +18; 4096 gives 12288 >> 9 = 24. The shift is unsigned, but the halfword
                // store keeps only bits 9–24, so negative values store the same as with a signed
                // shift.
                c.V1 = c.V0 << (int)(1 & 31);
                c.V1 += c.V0;
                c.V1 = c.V1 >> 9;
                ram.WriteU16(c.S1 + 16u, (ushort)c.V1);
                c.RA = 2149304692u;
                SoTN_main.rsin(c, m);
                c.V1 = c.V0 << (int)(1 & 31);
                c.V1 += c.V0;
                c.V1 = c.V1 >> 9;
                ram.WriteU16(c.S1 + 18u, (ushort)c.V1);
                // Survives only while the preceding entity's +38 reads 61.
                c.V1 = ram.ReadU16(c.S1 - 150u);
                c.V0 = 61u;
                L_80164B84:
                if (c.V1 != c.V0)
                {
                    c.A0 = c.S1;
                    c.RA = 2149304732u;
                    SoTN_nz1.DestroyEntity_nz1(c, m);
                }
            }

            // Normal epilogue for the table blocks above.
            L_80164AE8:
            c.RA = ram.ReadU32(c.SP + 32u);
            c.S3 = ram.ReadU32(c.SP + 28u);
            c.S2 = ram.ReadU32(c.SP + 24u);
            c.S1 = ram.ReadU32(c.SP + 20u);
            c.S0 = ram.ReadU32(c.SP + 16u);
            c.SP += 40u;
            return;
            L_80164BFC:
            c.A0 = c.S0;
            c.RA = 2149304836u;
            SoTN_nz1.UnkPolyFunc2_nz1(c, m);
            c.V0 = 26u;
            ram.WriteU16(c.S0 + 26u, (ushort)c.V0);
            c.V0 = 413u;
            ram.WriteU16(c.S0 + 14u, (ushort)c.V0);
            c.V0 = 63u;
            ram.WriteU8(c.S0 + 48u, (byte)c.V0);
            ram.WriteU8(c.S0 + 24u, (byte)c.V0);
            c.V0 = 192u;
            ram.WriteU8(c.S0 + 25u, (byte)c.V0);
            ram.WriteU8(c.S0 + 13u, (byte)c.V0);
            c.V0 = 255u;
            ram.WriteU8(c.S0 + 36u, (byte)0);
            ram.WriteU8(c.S0 + 12u, (byte)0);
            ram.WriteU8(c.S0 + 49u, (byte)c.V0);
            ram.WriteU8(c.S0 + 37u, (byte)c.V0);
            c.A0 = 2147942400u;
            c.A0 = ram.ReadU32(c.A0 - 15432u);
            c.V1 = ram.ReadU32(c.S0);
            c.V0 = ram.ReadU16(c.A0 + 2u);
            ram.WriteU16(c.V1 + 20u, (ushort)c.V0);
            c.V1 = ram.ReadU32(c.S0);
            c.V0 = ram.ReadU16(c.A0 + 6u);
            ram.WriteU16(c.V1 + 10u, (ushort)c.V0);
            c.V0 = ram.ReadU32(c.S0);
            c.V1 = 64u;
            ram.WriteU16(c.V0 + 28u, (ushort)c.V1);
            c.V0 = ram.ReadU32(c.S0);
            ram.WriteU16(c.V0 + 30u, (ushort)c.V1);
            c.V1 = ram.ReadU32(c.S0);
            c.V0 = 128u;
            ram.WriteU8(c.V1 + 42u, (byte)c.V0);
            c.V0 = ram.ReadU8(c.S0 + 43u);
            c.V1 = ram.ReadU32(c.S0);
            c.V0 |= 16u;
            ram.WriteU8(c.S0 + 43u, (byte)c.V0);
            ram.WriteU16(c.V1 + 32u, (ushort)0);
            c.V0 = ram.ReadU32(c.S0);
            c.A1 = 2147942400u;
            c.A1 = ram.ReadU32(c.A1 - 15432u);
            c.V1 = ram.ReadU16(c.V0 + 32u);
            c.S1 += 1u;
            ram.WriteU16(c.V0 + 34u, (ushort)c.V1);
            c.V0 = ram.ReadU16(c.A1 + 36u);
            c.A0 = c.S0;
            c.V0 += 3u;
            ram.WriteU16(c.S0 + 38u, (ushort)c.V0);
            c.V0 = 55u;
            ram.WriteU16(c.S0 + 50u, (ushort)c.V0);
            c.RA = 2149305044u;
            SoTN_nz1.UnkPrimHelper_nz1(c, m);
            c.A0 = 1650u;
            c.RA = 2149305052u;
            SoTN_nz1.PlaySfxPositional_nz1(c, m);
            // Grows halfword +32 of the target by 768 and mirrors it into +34. Once the value
            // exceeds 6144, S1 advances, +14 becomes 412 and byte +42 becomes 40. From 0 this
            // takes 9 passes (6912), the first in the setup call.
            L_80164C50:
            c.V1 = ram.ReadU32(c.S0);
            c.V0 = ram.ReadU16(c.V1 + 32u);
            c.V0 += 768u;
            ram.WriteU16(c.V1 + 32u, (ushort)c.V0);
            c.V1 = ram.ReadU32(c.S0);
            c.V0 = ram.ReadU16(c.V1 + 32u);
            ram.WriteU16(c.V1 + 34u, (ushort)c.V0);
            c.V0 = ram.ReadU32(c.S0);
            c.V0 = (uint)(short)ram.ReadU16(c.V0 + 32u);
            c.V0 = (uint)((int)c.V0 < 6145 ? 1 : 0);
            if (c.V0 != 0u)
            {
                c.V0 = 412u;
                goto L_80164BD4;
            }

            c.V0 = 412u;
            c.S1 += 1u;
            c.V1 = ram.ReadU32(c.S0);
            ram.WriteU16(c.S0 + 14u, (ushort)c.V0);
            c.V0 = 40u;
            ram.WriteU8(c.V1 + 42u, (byte)c.V0);
            goto L_80164BD4;
            L_80164C8C:
            c.V1 = ram.ReadU32(c.S0);
            c.V0 = ram.ReadU16(c.V1 + 32u);
            c.V0 += 384u;
            ram.WriteU16(c.V1 + 32u, (ushort)c.V0);
            c.V1 = ram.ReadU32(c.S0);
            c.V0 = ram.ReadU16(c.V1 + 32u);
            ram.WriteU16(c.V1 + 34u, (ushort)c.V0);
            c.V0 = ram.ReadU32(c.S0);
            c.V0 = (uint)(short)ram.ReadU16(c.V0 + 32u);
            c.V0 = (uint)((int)c.V0 < 8193 ? 1 : 0);
            if (c.V0 != 0u)
            {
                c.V0 = 414u;
                goto L_80164BD4;
            }

            c.V0 = 414u;
            c.S1 += 1u;
            ram.WriteU16(c.S0 + 14u, (ushort)c.V0);
            c.V0 = 127u;
            ram.WriteU8(c.S0 + 48u, (byte)c.V0);
            ram.WriteU8(c.S0 + 24u, (byte)c.V0);
            c.V0 = 192u;
            ram.WriteU8(c.S0 + 25u, (byte)c.V0);
            ram.WriteU8(c.S0 + 13u, (byte)c.V0);
            c.V0 = 255u;
            ram.WriteU8(c.S0 + 49u, (byte)c.V0);
            ram.WriteU8(c.S0 + 37u, (byte)c.V0);
            c.V0 = ram.ReadU16(c.S0 + 50u);
            c.V1 = ram.ReadU32(c.S0);
            c.A0 = 64u;
            ram.WriteU8(c.S0 + 36u, (byte)c.A0);
            ram.WriteU8(c.S0 + 12u, (byte)c.A0);
            c.V0 |= 1024u;
            ram.WriteU16(c.S0 + 50u, (ushort)c.V0);
            ram.WriteU8(c.V1 + 42u, (byte)c.A0);
            goto L_80164BD4;
            L_80164D0C:
            c.V1 = ram.ReadU32(c.S0);
            c.V0 = ram.ReadU16(c.V1 + 32u);
            c.V0 += 64u;
            ram.WriteU16(c.V1 + 32u, (ushort)c.V0);
            c.V0 = ram.ReadU32(c.S0);
            c.V0 = (uint)(short)ram.ReadU16(c.V0 + 32u);
            c.V0 = (uint)((int)c.V0 < 10241 ? 1 : 0);
            if (c.V0 == 0u)
            {
                c.S1 += 1u;
            }

            L_80164D4C:
            c.V1 = ram.ReadU32(c.S0);
            c.V0 = ram.ReadU16(c.V1 + 32u);
            c.V0 += 64u;
            ram.WriteU16(c.V1 + 32u, (ushort)c.V0);
            c.V1 = ram.ReadU32(c.S0);
            c.V0 = ram.ReadU16(c.V1 + 32u);
            ram.WriteU16(c.V1 + 34u, (ushort)c.V0);
            c.V1 = ram.ReadU32(c.S0);
            c.V0 = ram.ReadU8(c.V1 + 42u);
            c.V0 += 255u;
            ram.WriteU8(c.V1 + 42u, (byte)c.V0);
            c.V0 = ram.ReadU32(c.S0);
            c.V0 = ram.ReadU8(c.V0 + 42u);
            if (c.V0 == 0u)
            {
                c.S1 += 1u;
            }

            L_80164BD4:
            c.A0 = c.S0;
            c.RA = 2149305460u;
            SoTN_nz1.UnkPrimHelper_nz1(c, m);
            c.V0 = c.S1 & 255u;
            c.RA = ram.ReadU32(c.SP + 24u);
            c.S1 = ram.ReadU32(c.SP + 20u);
            c.S0 = ram.ReadU32(c.SP + 16u);
            c.SP += 32u;
        }
    }
}
