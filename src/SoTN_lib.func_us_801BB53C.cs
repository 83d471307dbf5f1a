/*
 * Advances a per-frame state machine for the entity passed in A0, choosing the case from the
 * halfword step at offset 0x2C. The step indexes a word table at 0x801AD82C, and each word read is
 * matched against the label addresses in the switch. The early steps spawn two child entities and
 * wait until two signed sums fall inside fixed windows. Later steps make indirect calls through
 * function pointers stored at 0x8003C840, 0x8003C7F8 and 0x8003C7DC, and bits in the word at
 * 0x80181ACC decide when the step may advance. A second group of labels, reached only through that
 * switch, runs a similar machine on the entity in S0: it animates the entity, fills a 0x34-byte
 * record from a shared array, then counts values down before destroying the entity.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled {
    public static partial class SoTN_lib {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_us_801BB53C(CpuContext c, IMemory m) {
            PSMemory mem = (PSMemory)m;
            // Reserves 0x20 bytes and spills S0, S1, S2 and RA so the calls below may clobber
            // them; Exit reloads them from the same offsets.
            c.SP = c.SP - 0x20u;
            mem.WriteU32(c.SP + 0x18u, c.S2);
            // S2 holds the entity for the whole first group of steps, while S0 and S1 are reused
            // for child-entity addresses and scratch values.
            c.S2 = c.A0;
            mem.WriteU32(c.SP + 0x1Cu, c.RA);
            mem.WriteU32(c.SP + 0x14u, c.S1);
            mem.WriteU32(c.SP + 0x10u, c.S0);
            c.V1 = mem.ReadU16(c.S2 + 0x2Cu);
            // Only steps 0 to 6 index the seven-entry table; a larger step skips to Exit, so the
            // entity does nothing more.
            c.V0 = (uint)(c.V1 < 7u ? 1 : 0);
            if (c.V0 == 0u) {
                c.V0 = c.V1 << 2;
            } else {
                c.V0 = c.V1 << 2;
                c.At = 0x801B0000u;
                c.At = c.At + c.V0;
                // The table word at 0x801AD82C + step*4 is a code address; for example, step 2
                // reads 0x801AD834. An address that is not among the cases is handed to
                // Dispatcher.Call, and the method returns straight after.
                c.V0 = mem.ReadU32(c.At - 0x27D4u);
                switch (c.V0) {
                    case 0x801BB580u: goto L_801BB580;
                    case 0x801BB644u: goto L_801BB644;
                    case 0x801BB6C0u: goto L_801BB6C0;
                    case 0x801BB714u: goto L_801BB714;
                    case 0x801BB760u: goto L_801BB760;
                    case 0x801BB7D0u: goto L_801BB7D0;
                    case 0x801BB874u: goto L_801BB874;
                    case 0x801BBEECu: goto L_801BBEEC;
                    case 0x801BBF30u: goto L_801BBF30;
                    case 0x801BBF58u: goto L_801BBF58;
                    case 0x801BBFB0u: goto L_801BBFB0;
                    case 0x801BC0F4u: goto L_801BC0F4;
                    case 0x801BC160u: goto L_801BC160;
                    case 0x801BC208u: goto L_801BC208;
                    case 0x801BC24Cu: goto L_801BC24C;
                    default:
                        Dispatcher.Call(c, m, c.V0);
                        return;
                }
            // Step 0 initializes the entity from the data at 0x80180830, then calls the pointer at
            // 0x8003C840 with A0=0x11 and A1=0. A nonzero result destroys this entity instead of
            // spawning children.
            L_801BB580:
                c.A0 = 0x80180000u;
                c.A0 = c.A0 + 0x830u;
                c.RA = 0x801BB590u;
                InitializeEntity_lib(c, m);
                c.A0 = 0x11u;
                c.V0 = 0x80040000u;
                c.V0 = mem.ReadU32(c.V0 - 0x37C0u);
                c.A1 = 0u;
                c.RA = 0x801BB5A8u;
                Dispatcher.Call(c, m, c.V0);
                if (c.V0 == 0u) {
                    // A0=0x1F is set on both paths because the else branch then replaces A0 with
                    // the entity to destroy; on this path it is the first argument of the
                    // CreateEntityFromCurrentEntity_lib call below.
                    c.A0 = 0x1Fu;
                } else {
                    c.A0 = 0x1Fu;
                    c.A0 = c.S2;
                    c.RA = 0x801BB5B8u;
                    DestroyEntity_lib(c, m);
                    goto Exit;
                }
                // The first child is written to the fixed slot at 0x80076E98, and the second to
                // 0x80076DDC, 0xBC bytes below it.
                c.S0 = 0x80070000u;
                c.S0 = c.S0 + 0x6E98u;
                c.A1 = c.S0;
                c.RA = 0x801BB5D0u;
                CreateEntityFromCurrentEntity_lib(c, m);
                c.A1 = c.S0 - 0xBCu;
                c.S1 = 0x80070000u;
                c.S1 = c.S1 + 0x308Eu;
                c.S0 = 0x200u;
                c.V0 = mem.ReadU16(c.S1);
                c.V1 = 0x80070000u;
                c.V1 = mem.ReadU16(c.V1 + 0x3092u);
                // Child halfwords at offsets 2 and 6 are fixed values minus the halfwords at
                // 0x8007308E and 0x80073092. For example, with 0x100 at 0x8007308E, offset 2 of
                // the first child becomes 0x200 - 0x100 = 0x100.
                c.V0 = c.S0 - c.V0;
                c.At = 0x80070000u;
                mem.WriteU16(c.At + 0x6E9Au, (ushort)c.V0);
                c.V0 = 0x2A0u;
                c.V0 = c.V0 - c.V1;
                c.At = 0x80070000u;
                mem.WriteU16(c.At + 0x6E9Eu, (ushort)c.V0);
                // The second child is created from this entity with 0x12, into the slot A1 already
                // points at.
                c.A0 = 0x12u;
                c.RA = 0x801BB610u;
                CreateEntityFromCurrentEntity_lib(c, m);
                c.V1 = mem.ReadU16(c.S1);
                c.V0 = 6u;
                c.At = 0x80070000u;
                // 0x80076E0C is offset 0x30 of the second child.
                mem.WriteU16(c.At + 0x6E0Cu, (ushort)c.V0);
                c.S0 = c.S0 - c.V1;
                c.V1 = 0x80070000u;
                c.V1 = mem.ReadU16(c.V1 + 0x3092u);
                c.V0 = 0x270u;
                c.At = 0x80070000u;
                // S0 still holds 0x200, so offset 2 of the second child uses the same base as the
                // first child, while offset 6 uses 0x270 instead of 0x2A0.
                mem.WriteU16(c.At + 0x6DDEu, (ushort)c.S0);
                c.V0 = c.V0 - c.V1;
                c.At = 0x80070000u;
                mem.WriteU16(c.At + 0x6DE2u, (ushort)c.V0);
            // Step 1 is also entered by falling through from step 0 on the same frame. Subtracting
            // the lower bound and comparing unsigned tests a range in one go: sum - 0x171 < 0x11F
            // accepts sums from 0x171 to 0x28F, and a sum below 0x171 wraps to a huge value and
            // fails.
            L_801BB644:
                c.V0 = 0x80070000u;
                c.V0 = (uint)(short)mem.ReadU16(c.V0 + 0x33DAu);
                c.A0 = 0x80070000u;
                c.A0 = (uint)(short)mem.ReadU16(c.A0 + 0x308Eu);
                c.A1 = 0x80070000u;
                c.A1 = (uint)(short)mem.ReadU16(c.A1 + 0x33DEu);
                c.V1 = 0x80070000u;
                c.V1 = (uint)(short)mem.ReadU16(c.V1 + 0x3092u);
                c.V0 = c.V0 + c.A0;
                c.V0 = c.V0 - 0x171u;
                c.V0 = (uint)(c.V0 < 0x11Fu ? 1 : 0);
                if (c.V0 == 0u) {
                    c.A1 = c.A1 + c.V1;
                    goto Exit;
                }
                c.A1 = c.A1 + c.V1;
                // The second window requires halfword 0x800733DE plus halfword 0x80073092 to lie
                // between 0x221 and 0x2BF.
                c.V0 = c.A1 - 0x221u;
                c.V0 = (uint)(c.V0 < 0x9Fu ? 1 : 0);
                if (c.V0 == 0u) {
                    c.A0 = 0x11u;
                    goto Exit;
                }
                // With both sums inside their windows, this writes 1 to 0x80181AC8 and sets bit 0
                // of 0x80181ACC. It then calls the pointer at 0x8003C840 with A0=0x11 and A1=2 and
                // advances to step 2.
                c.A0 = 0x11u;
                c.V0 = 1u;
                c.At = 0x80180000u;
                mem.WriteU32(c.At + 0x1AC8u, c.V0);
                c.V0 = 0x80180000u;
                c.V0 = mem.ReadU32(c.V0 + 0x1ACCu);
                c.V1 = 0x80040000u;
                c.V1 = mem.ReadU32(c.V1 - 0x37C0u);
                c.V0 = c.V0 | 1u;
                c.At = 0x80180000u;
                mem.WriteU32(c.At + 0x1ACCu, c.V0);
                c.A1 = 2u;
                c.RA = 0x801BB6B8u;
                Dispatcher.Call(c, m, c.V1);
                goto IncrementStep;
            // Step 2 calls the pointer at 0x8003C7F8; when that returns nonzero, the pointer at
            // 0x8003C7DC is first called with 0x90. Either way 0x80097928 gets 1, 0x80097910 gets
            // 0x31D, and the step becomes 3.
            L_801BB6C0:
                c.V0 = 0x80040000u;
                c.V0 = mem.ReadU32(c.V0 - 0x3808u);
                c.RA = 0x801BB6D4u;
                Dispatcher.Call(c, m, c.V0);
                if (c.V0 == 0u) {
                    c.V0 = 1u;
                } else {
                    c.V0 = 1u;
                    c.V0 = 0x80040000u;
                    c.V0 = mem.ReadU32(c.V0 - 0x3824u);
                    c.A0 = 0x90u;
                    c.RA = 0x801BB6F0u;
                    Dispatcher.Call(c, m, c.V0);
                    c.V0 = 1u;
                }
                c.At = 0x80090000u;
                mem.WriteU32(c.At + 0x7928u, c.V0);
                c.V0 = mem.ReadU16(c.S2 + 0x2Cu);
                c.V1 = 0x31Du;
                c.At = 0x80090000u;
                mem.WriteU32(c.At + 0x7910u, c.V1);
                c.V0 = c.V0 + 1u;
                goto StoreStep;
            // Step 3 waits for the 0x8003C7F8 call to return zero. It then passes the value held
            // in 0x80097910 to the pointer at 0x8003C7DC, clears 0x80097928 and advances to step
            // 4.
            L_801BB714:
                c.V0 = 0x80040000u;
                c.V0 = mem.ReadU32(c.V0 - 0x3808u);
                c.RA = 0x801BB728u;
                Dispatcher.Call(c, m, c.V0);
                if (c.V0 == 0u) {
                    c.A0 = 0x80090000u;
                    c.A0 = mem.ReadU32(c.A0 + 0x7910u);
                    c.V0 = 0x80040000u;
                    c.V0 = mem.ReadU32(c.V0 - 0x3824u);
                    c.At = 0x80090000u;
                    mem.WriteU32(c.At + 0x7928u, 0u);
                    c.RA = 0x801BB750u;
                    Dispatcher.Call(c, m, c.V0);
                    c.V0 = mem.ReadU16(c.S2 + 0x2Cu);
                    c.V0 = c.V0 + 1u;
                    mem.WriteU16(c.S2 + 0x2Cu, (ushort)c.V0);
                }
            // This code is also reached by falling through from step 3 on the same frame, whether
            // or not step 3 advanced. It waits for bit 1 of 0x80181ACC, makes the 0x8003C840 call
            // with A1=1 and repeats the conditional 0x90 call. It stores 0x309 in 0x80097910 and
            // sets the step to 5 outright, so arriving here from step 3 also lands on 5.
            L_801BB760:
                c.V0 = 0x80180000u;
                c.V0 = mem.ReadU32(c.V0 + 0x1ACCu);
                c.V0 = c.V0 & 2u;
                if (c.V0 == 0u) {
                    c.A0 = 0x11u;
                    goto Exit;
                }
                c.A0 = 0x11u;
                c.V0 = 0x80040000u;
                c.V0 = mem.ReadU32(c.V0 - 0x37C0u);
                c.A1 = 1u;
                c.RA = 0x801BB78Cu;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = 0x80040000u;
                c.V0 = mem.ReadU32(c.V0 - 0x3808u);
                c.RA = 0x801BB7A0u;
                Dispatcher.Call(c, m, c.V0);
                if (c.V0 != 0u) {
                    c.V0 = 0x80040000u;
                    c.V0 = mem.ReadU32(c.V0 - 0x3824u);
                    c.A0 = 0x90u;
                    c.RA = 0x801BB7BCu;
                    Dispatcher.Call(c, m, c.V0);
                }
                c.V0 = 0x309u;
                c.At = 0x80090000u;
                mem.WriteU32(c.At + 0x7910u, c.V0);
                c.V0 = 5u;
                goto StoreStep;
            // Step 5 waits for bit 2 of 0x80181ACC, then asks AllocEntity_lib for a slot between
            // 0x8007A958 and 0x8007C0D8 (A0 and A0+0x1780). When it gets zero, it exits and tries
            // again on the next frame without advancing.
            L_801BB7D0:
                c.V0 = 0x80180000u;
                c.V0 = mem.ReadU32(c.V0 + 0x1ACCu);
                c.V0 = c.V0 & 4u;
                if (c.V0 == 0u) {
                    goto Exit;
                }
                c.A0 = 0x80080000u;
                c.A0 = c.A0 - 0x56A8u;
                c.A1 = c.A0 + 0x1780u;
                c.RA = 0x801BB7F8u;
                AllocEntity_lib(c, m);
                c.S0 = c.V0;
                if (c.S0 == 0u) {
                    c.A0 = 0x42u;
                    goto Exit;
                }
                c.A0 = 0x42u;
                c.A1 = c.S2;
                c.A2 = c.S0;
                c.RA = 0x801BB810u;
                // The new entity is built from this one with 0x42 as the first argument; its
                // halfwords at offsets 2 and 6 are then set to 0x80, and offset 0x30 to 7.
                CreateEntityFromEntity_lib(c, m);
                c.V0 = 0x80u;
                mem.WriteU16(c.S0 + 2u, (ushort)c.V0);
                mem.WriteU16(c.S0 + 6u, (ushort)c.V0);
                c.V0 = 7u;
                mem.WriteU16(c.S0 + 0x30u, (ushort)c.V0);
                // The step is read before the flag writes so that A0 can carry step+1 to the final
                // store.
                c.A0 = mem.ReadU16(c.S2 + 0x2Cu);
                c.V0 = 0x309u;
                c.At = 0x80090000u;
                mem.WriteU32(c.At + 0x7910u, c.V0);
                c.V0 = 0x80180000u;
                c.V0 = mem.ReadU32(c.V0 + 0x1ACCu);
                c.V1 = 1u;
                c.At = 0x80090000u;
                mem.WriteU32(c.At + 0x7928u, c.V1);
                c.At = 0x80180000u;
                mem.WriteU32(c.At + 0x1AD0u, c.V1);
                // The mask 0xFFFFFFFE clears only bit 0 of 0x80181ACC, the bit step 1 set, while
                // 0x80181AC8 goes back to 0 and 0x80181AD0 and 0x80097928 are set to 1.
                c.V1 = 0xFFFFFFFEu;
                c.At = 0x80180000u;
                mem.WriteU32(c.At + 0x1AC8u, 0u);
                c.A0 = c.A0 + 1u;
                c.V0 = c.V0 & c.V1;
                c.At = 0x80180000u;
                mem.WriteU32(c.At + 0x1ACCu, c.V0);
                mem.WriteU16(c.S2 + 0x2Cu, (ushort)c.A0);
                goto Exit;
            // Step 6 waits for the 0x8003C7F8 call to return zero, then repeats the step-3 call
            // with the value in 0x80097910, by now 0x309. It advances to step 7, where the table
            // range check stops all further work.
            L_801BB874:
                c.V0 = 0x80040000u;
                c.V0 = mem.ReadU32(c.V0 - 0x3808u);
                c.RA = 0x801BB888u;
                Dispatcher.Call(c, m, c.V0);
                if (c.V0 != 0u) {
                    goto Exit;
                }
                c.A0 = 0x80090000u;
                c.A0 = mem.ReadU32(c.A0 + 0x7910u);
                c.V0 = 0x80040000u;
                c.V0 = mem.ReadU32(c.V0 - 0x3824u);
                c.At = 0x80090000u;
                mem.WriteU32(c.At + 0x7928u, 0u);
                c.RA = 0x801BB8B0u;
                Dispatcher.Call(c, m, c.V0);
            // In the shared tails, IncrementStep reloads the step and adds one, and StoreStep
            // writes whatever V0 holds; this lets step 2 pass step+1 and step 4 pass 5.
            IncrementStep:
                c.V0 = mem.ReadU16(c.S2 + 0x2Cu);
                c.V0 = c.V0 + 1u;
            StoreStep:
                mem.WriteU16(c.S2 + 0x2Cu, (ushort)c.V0);
            }
        Exit:
            c.RA = mem.ReadU32(c.SP + 0x1Cu);
            c.S2 = mem.ReadU32(c.SP + 0x18u);
            c.S1 = mem.ReadU32(c.SP + 0x14u);
            c.S0 = mem.ReadU32(c.SP + 0x10u);
            c.SP = c.SP + 0x20u;
            return;
        // The second group works on the entity in S0. This case initializes it from 0x80180974,
        // writes 0x30 to byte 0x18 and 0x180 to halfwords 0x1A and 0x1C, sets bit 31 of word 0x34
        // and ORs 3 into byte 0x19. It leaves the step unchanged.
        L_801BBEEC:
            c.A0 = 0x80180000u;
            c.A0 = c.A0 + 0x974u;
            c.RA = 0x801BBEFCu;
            InitializeEntity_lib(c, m);
            c.V0 = 0x30u;
            mem.WriteU8(c.S0 + 0x18u, (byte)c.V0);
            c.V0 = 0x180u;
            c.A0 = 0x80000000u;
            mem.WriteU16(c.S0 + 0x1Au, (ushort)c.V0);
            mem.WriteU16(c.S0 + 0x1Cu, (ushort)c.V0);
            c.V0 = mem.ReadU32(c.S0 + 0x34u);
            c.V1 = mem.ReadU8(c.S0 + 0x19u);
            c.V0 = c.V0 | c.A0;
            c.V1 = c.V1 | 3u;
            mem.WriteU32(c.S0 + 0x34u, c.V0);
            mem.WriteU8(c.S0 + 0x19u, (byte)c.V1);
            goto ExitEntity;
        // Word 0x8 gets +0x40000 when halfword 0x14 is nonzero and -0x40000 (0xFFFC0000) when it
        // is zero; word 0xC gets 0x40000 on both paths.
        L_801BBF30:
            c.V0 = mem.ReadU16(c.S0 + 0x14u);
            if (c.V0 != 0u) {
                c.V0 = 0x40000u;
            } else {
                c.V0 = 0x40000u;
                c.V0 = 0xFFFC0000u;
            }
            mem.WriteU32(c.S0 + 8u, c.V0);
            c.V0 = mem.ReadU16(c.S0 + 0x2Cu);
            c.V1 = 0x40000u;
            mem.WriteU32(c.S0 + 0xCu, c.V1);
            goto AdvanceStep;
        // Moves the entity and animates it with the table at 0x80181BCC each frame until
        // CheckColliderOffsets_lib on 0x80181AEC returns nonzero. It then sets 0x1A and 0x1C to
        // 0x140 and 0x200, clears 0x50 and 0x52, writes 8 to bytes 0x46 and 0x47, and advances.
        L_801BBF58:
            c.RA = 0x801BBF60u;
            MoveEntity_lib(c, m);
            c.A0 = 0x80180000u;
            c.A0 = c.A0 + 0x1BCCu;
            c.A1 = c.S0;
            c.RA = 0x801BBF70u;
            AnimateEntity_lib(c, m);
            c.A0 = 0x80180000u;
            c.A0 = c.A0 + 0x1AECu;
            c.A1 = 0u;
            c.RA = 0x801BBF80u;
            CheckColliderOffsets_lib(c, m);
            if (c.V0 == 0u) {
                c.V0 = 0x140u;
                goto ExitEntity;
            }
            c.V0 = 0x140u;
            mem.WriteU16(c.S0 + 0x1Au, (ushort)c.V0);
            c.V0 = 0x200u;
            mem.WriteU16(c.S0 + 0x1Cu, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.S0 + 0x2Cu);
            c.V1 = 8u;
            mem.WriteU16(c.S0 + 0x50u, (ushort)0);
            mem.WriteU16(c.S0 + 0x52u, (ushort)0);
            mem.WriteU8(c.S0 + 0x46u, (byte)c.V1);
            mem.WriteU8(c.S0 + 0x47u, (byte)c.V1);
            goto AdvanceStep;
        // Runs the animation at 0x80181BD8 until it returns zero, then asks the pointer at
        // 0x8003C7B8 for an index with A0=4 and A1=1. The result is sign-extended from its low 16
        // bits, and -1 sends the entity to Destroy.
        L_801BBFB0:
            c.A0 = 0x80180000u;
            c.A0 = c.A0 + 0x1BD8u;
            c.A1 = c.S0;
            c.RA = 0x801BBFC0u;
            AnimateEntity_lib(c, m);
            if (c.V0 != 0u) {
                c.A0 = 4u;
                goto ExitEntity;
            }
            c.A0 = 4u;
            c.V0 = 0x80040000u;
            c.V0 = mem.ReadU32(c.V0 - 0x3848u);
            c.A1 = 1u;
            c.RA = 0x801BBFDCu;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 << 16;
            c.A0 = (uint)((int)c.V0 >> 16);
            c.V0 = uint.MaxValue;
            if (c.A0 == c.V0) {
                c.V0 = c.A0 << 1;
                goto Destroy;
            }
            // Multiplies the index by 0x34 using shifts and adds: a*2+a = 3a, shifted by 2 is 12a,
            // plus a is 13a, shifted by 2 is 52a. Index 2 gives 0x68, so the record sits at
            // 0x80086FEC + 0x68 = 0x80087054.
            c.V0 = c.A0 << 1;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V1 = 0x80080000u;
            c.V1 = c.V1 + 0x6FECu;
            c.A1 = c.V0 + c.V1;
            c.V0 = mem.ReadU32(c.S0 + 0x34u);
            c.V1 = 0x800000u;
            // The index goes to word 0x64 and the record address to word 0x7C, which the later
            // counting steps read back. Bit 0x800000 is also set in word 0x34.
            mem.WriteU32(c.S0 + 0x64u, c.A0);
            c.A0 = 0x68u;
            mem.WriteU32(c.S0 + 0x7Cu, c.A1);
            c.V0 = c.V0 | c.V1;
            mem.WriteU32(c.S0 + 0x34u, c.V0);
            c.V0 = 0x13u;
            // Fills the record with fixed bytes and halfwords. Its halfwords 8, 0x14, 0x20 and
            // 0x2C are derived from the entity's offset 2 (minus 0x10 and plus 0x1C), and 0xA,
            // 0x16, 0x22 and 0x2E from offset 6 (minus 0x30 and plus 0xC).
            mem.WriteU16(c.A1 + 0x1Au, (ushort)c.V0);
            c.V0 = 0x24Du;
            mem.WriteU16(c.A1 + 0xEu, (ushort)c.V0);
            c.V0 = 0xC8u;
            c.V1 = 0x7Fu;
            mem.WriteU8(c.A1 + 0xDu, (byte)c.V0);
            mem.WriteU8(c.A1 + 0x19u, (byte)c.V0);
            c.V0 = 0xFFu;
            mem.WriteU8(c.A1 + 0xCu, (byte)c.A0);
            mem.WriteU8(c.A1 + 0x18u, (byte)c.V1);
            mem.WriteU8(c.A1 + 0x24u, (byte)c.A0);
            mem.WriteU8(c.A1 + 0x25u, (byte)c.V0);
            mem.WriteU8(c.A1 + 0x30u, (byte)c.V1);
            mem.WriteU8(c.A1 + 0x31u, (byte)c.V0);
            c.V0 = mem.ReadU16(c.S0 + 2u);
            c.V1 = c.V0 - 0x10u;
            c.V0 = c.V0 + 0x1Cu;
            mem.WriteU16(c.A1 + 8u, (ushort)c.V1);
            mem.WriteU16(c.A1 + 0x14u, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.A1 + 8u);
            c.V1 = mem.ReadU16(c.A1 + 0x14u);
            mem.WriteU16(c.A1 + 0x20u, (ushort)c.V0);
            mem.WriteU16(c.A1 + 0x2Cu, (ushort)c.V1);
            c.V0 = mem.ReadU16(c.S0 + 6u);
            c.V0 = c.V0 - 0x30u;
            mem.WriteU16(c.A1 + 0xAu, (ushort)c.V0);
            mem.WriteU16(c.A1 + 0x16u, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.S0 + 6u);
            c.A0 = 0x65Bu;
            c.V0 = c.V0 + 0xCu;
            mem.WriteU16(c.A1 + 0x22u, (ushort)c.V0);
            mem.WriteU16(c.A1 + 0x2Eu, (ushort)c.V0);
            // Record halfword 0x26 gets the entity's halfword 0x24 plus 2. The entity's counter at
            // 0x80 is zeroed for the next step, and PlaySfxPositional_lib is called with A0=0x65B.
            c.V0 = mem.ReadU16(c.S0 + 0x24u);
            c.V1 = 0x33u;
            mem.WriteU16(c.A1 + 0x32u, (ushort)c.V1);
            c.V0 = c.V0 + 2u;
            mem.WriteU16(c.A1 + 0x26u, (ushort)c.V0);
            c.V0 = 0x25u;
            mem.WriteU16(c.S0 + 0x56u, (ushort)c.V0);
            mem.WriteU16(c.S0 + 0x52u, (ushort)0);
            mem.WriteU16(c.S0 + 0x50u, (ushort)0);
            mem.WriteU16(c.S0 + 0x80u, (ushort)0);
            c.RA = 0x801BC0E0u;
            PlaySfxPositional_lib(c, m);
            c.V0 = mem.ReadU16(c.S0 + 0x2Cu);
        // V0 holds the step that the jumping case has just loaded from offset 0x2C.
        AdvanceStep:
            c.V0 = c.V0 + 1u;
            mem.WriteU16(c.S0 + 0x2Cu, (ushort)c.V0);
            goto ExitEntity;
        // Counts halfword 0x80 up each frame and moves record halfwords 0xA and 0x16 by (new count
        // - 16): the first frame moves them by -15 and the seventeenth by +1. Once the old count
        // reaches 0x11, the counter is set to 0x1D for the next step, byte 0x47 becomes 0x40,
        // halfword 0x12 drops by 0x20 and the step advances.
        L_801BC0F4:
            c.V0 = mem.ReadU16(c.S0 + 0x80u);
            c.A1 = mem.ReadU32(c.S0 + 0x7Cu);
            c.A0 = c.V0 + 1u;
            c.V0 = (uint)(c.V0 < 0x11u ? 1 : 0);
            if (c.V0 != 0u) {
                mem.WriteU16(c.S0 + 0x80u, (ushort)c.A0);
            } else {
                mem.WriteU16(c.S0 + 0x80u, (ushort)c.A0);
                c.V0 = 0x1Du;
                mem.WriteU16(c.S0 + 0x80u, (ushort)c.V0);
                c.V0 = 0x40u;
                mem.WriteU8(c.S0 + 0x47u, (byte)c.V0);
                c.V0 = mem.ReadU16(c.S0 + 0x2Cu);
                c.V1 = mem.ReadU16(c.S0 + 0x12u);
                c.V0 = c.V0 + 1u;
                c.V1 = c.V1 - 0x20u;
                mem.WriteU16(c.S0 + 0x2Cu, (ushort)c.V0);
                mem.WriteU16(c.S0 + 0x12u, (ushort)c.V1);
                goto ExitEntity;
            }
            // 0xFFF0 + A0, truncated to 16 bits by the store, equals A0 - 16.
            c.V0 = 0xFFF0u;
            c.V1 = mem.ReadU16(c.A1 + 0xAu);
            c.V0 = c.A0 + c.V0;
            c.V1 = c.V1 + c.V0;
            c.V0 = (uint)(short)mem.ReadU16(c.A1 + 0x22u);
            mem.WriteU16(c.A1 + 0xAu, (ushort)c.V1);
            c.A0 = (uint)(short)mem.ReadU16(c.A1 + 0xAu);
            mem.WriteU16(c.A1 + 0x16u, (ushort)c.V1);
            c.V0 = c.V0 - c.A0;
            goto SetOffset;
        // Counts halfword 0x80 down from 0x1D. On the first 0x1C frames it adds 4 to record
        // halfwords 0xA and 0x16 and lowers bytes 0x25 and 0x31 by 2, since adding 0xFE wraps
        // within a byte. On the frame the count hits zero, it clears 0x50, 0x52 and 0x3C, sets
        // record halfword 0x32 to 8 and advances.
        L_801BC160:
            c.V0 = mem.ReadU16(c.S0 + 0x80u);
            c.A1 = mem.ReadU32(c.S0 + 0x7Cu);
            c.V0 = c.V0 - 1u;
            mem.WriteU16(c.S0 + 0x80u, (ushort)c.V0);
            c.V0 = c.V0 & 0xFFFFu;
            if (c.V0 == 0u) {
                c.V0 = mem.ReadU16(c.S0 + 0x2Cu);
                mem.WriteU16(c.S0 + 0x50u, (ushort)0);
                mem.WriteU16(c.S0 + 0x52u, (ushort)0);
                mem.WriteU16(c.S0 + 0x3Cu, (ushort)0);
                c.V0 = c.V0 + 1u;
                mem.WriteU16(c.S0 + 0x2Cu, (ushort)c.V0);
                c.V0 = 8u;
                mem.WriteU16(c.A1 + 0x32u, (ushort)c.V0);
                goto ExitEntity;
            }
            c.V0 = mem.ReadU16(c.A1 + 0xAu);
            c.V1 = mem.ReadU8(c.A1 + 0x25u);
            c.V0 = c.V0 + 4u;
            c.V1 = c.V1 + 0xFEu;
            mem.WriteU16(c.A1 + 0xAu, (ushort)c.V0);
            mem.WriteU16(c.A1 + 0x16u, (ushort)c.V0);
            c.V0 = 8u;
            mem.WriteU8(c.A1 + 0x25u, (byte)c.V1);
            mem.WriteU8(c.A1 + 0x31u, (byte)c.V1);
            mem.WriteU8(c.S0 + 0x47u, (byte)c.V0);
            c.V0 = 0xFFFFFFFCu;
            mem.WriteU16(c.S0 + 0x12u, (ushort)c.V0);
            c.V0 = (uint)(short)mem.ReadU16(c.A1 + 0x22u);
            c.V1 = (uint)(short)mem.ReadU16(c.A1 + 0xAu);
            c.V0 = c.V0 - c.V1;
        // Halves (record 0x22 - record 0xA), rounding toward zero by adding the sign bit before
        // the arithmetic shift. It subtracts 0x10 and stores the result as byte 0x47, and halfword
        // 0x12 gets the negated byte. For example, a difference of 0x42 gives 0x21 - 0x10 = 0x11,
        // so 0x12 becomes 0xFFEF.
        SetOffset:
            c.V1 = c.V0 >> 31;
            c.V0 = c.V0 + c.V1;
            c.V0 = (uint)((int)c.V0 >> 1);
            c.V0 = c.V0 - 0x10u;
            mem.WriteU8(c.S0 + 0x47u, (byte)c.V0);
            c.V0 = mem.ReadU8(c.S0 + 0x47u);
            c.V0 = 0u - c.V0;
            mem.WriteU16(c.S0 + 0x12u, (ushort)c.V0);
            goto ExitEntity;
        // Lowers halfword 0x1C by 0x20 per frame while the animation at 0x80181BE8 runs. When that
        // returns zero, byte 0x6C is set to 0x80, 8 is ORed into byte 0x19 and the step advances.
        L_801BC208:
            c.A0 = 0x80180000u;
            c.A0 = c.A0 + 0x1BE8u;
            c.V0 = mem.ReadU16(c.S0 + 0x1Cu);
            c.A1 = c.S0;
            c.V0 = c.V0 - 0x20u;
            mem.WriteU16(c.S0 + 0x1Cu, (ushort)c.V0);
            c.RA = 0x801BC224u;
            AnimateEntity_lib(c, m);
            if (c.V0 != 0u) {
                c.V0 = 0x80u;
                goto ExitEntity;
            }
            c.V0 = 0x80u;
            c.V1 = mem.ReadU16(c.S0 + 0x2Cu);
            mem.WriteU8(c.S0 + 0x6Cu, (byte)c.V0);
            c.V0 = mem.ReadU8(c.S0 + 0x19u);
            c.V1 = c.V1 + 1u;
            c.V0 = c.V0 | 8u;
            mem.WriteU8(c.S0 + 0x19u, (byte)c.V0);
            mem.WriteU16(c.S0 + 0x2Cu, (ushort)c.V1);
            goto ExitEntity;
        // Lowers byte 0x6C by 0x10 per frame (adding 0xF0 wraps) and halfword 0x1C by 0x10.
        // Starting from 0x80, the byte reaches zero on the eighth call, which falls into Destroy.
        L_801BC24C:
            c.V0 = mem.ReadU8(c.S0 + 0x6Cu);
            c.V0 = c.V0 + 0xF0u;
            mem.WriteU8(c.S0 + 0x6Cu, (byte)c.V0);
            c.V0 = mem.ReadU16(c.S0 + 0x1Cu);
            c.V1 = mem.ReadU8(c.S0 + 0x6Cu);
            c.V0 = c.V0 - 0x10u;
            if (c.V1 != 0u) {
                mem.WriteU16(c.S0 + 0x1Cu, (ushort)c.V0);
                goto ExitEntity;
            }
            mem.WriteU16(c.S0 + 0x1Cu, (ushort)c.V0);
        // Destroy is also reached when the 0x8003C7B8 call returns -1.
        Destroy:
            c.A0 = c.S0;
            c.RA = 0x801BC278u;
            DestroyEntity_lib(c, m);
        ExitEntity:
            c.RA = mem.ReadU32(c.SP + 0x14u);
            c.S0 = mem.ReadU32(c.SP + 0x10u);
            c.SP = c.SP + 0x18u;
        }
    }
}
