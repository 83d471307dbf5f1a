/*
 * Runs a per-update entity routine on a MIPS-style register file (CpuContext) and memory
 * (PSMemory), so every argument, result and saved register passes through c and the stack at c.SP.
 * EntityLava_cat takes the entity address in A0, keeps it in S2 and branches on the 16-bit step at
 * entity+44. Each stage raises the step and then falls into the later ones: step 0 initializes,
 * steps 0 and 1 pick a 52-byte record, step 2 builds a 13-slot pointer table over linked node
 * records, and every path reaching L1 shifts the table, advances per-node motion and projects each
 * node with the geometry helpers in SoTN_main. FadeOutEmber_cat works on its own record; it shares
 * only the global word read at 2147745792 - 13928, which both methods use to pace their updates.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled
{
    public static partial class SoTN_cat
    {
        /// <summary>
        /// Runs one update of the entity whose address arrives in A0. The 112-byte frame holds the
        /// saved S0-S6 and RA at SP+80..108, an angle vector at SP+16, a translation vector at
        /// SP+24, a matrix at SP+40 and the two extra RotTransPers outputs at SP+72 and SP+76.
        /// Every exit goes through L2, which restores those registers, so a new early exit must
        /// jump there rather than return.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void EntityLava_cat(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            // Reserve the frame; S2 is stored before A0 is copied into it, so the caller's S2
            // survives.
            c.SP = c.SP - 112u;
            mem.WriteU32(c.SP + 88u, c.S2);
            c.S2 = c.A0;
            mem.WriteU32(c.SP + 108u, c.RA);
            mem.WriteU32(c.SP + 104u, c.S6);
            mem.WriteU32(c.SP + 100u, c.S5);
            mem.WriteU32(c.SP + 96u, c.S4);
            mem.WriteU32(c.SP + 92u, c.S3);
            mem.WriteU32(c.SP + 84u, c.S1);
            mem.WriteU32(c.SP + 80u, c.S0);
            // Bit 1 of the 16-bit parameter word at entity+48 picks which of two 14-word pointer
            // tables S4 addresses. The bases differ by 56 bytes (31596 - 31540), exactly 14 words.
            // S4 keeps the table base through the step dispatch and is later advanced one slot at
            // a time.
            c.V0 = mem.ReadU16(c.S2 + 48u);
            c.S4 = 2149449728u;
            c.S4 = c.S4 - 31596u;
            c.V0 = c.V0 & 2u;
            if (c.V0 != 0u) {
                c.S4 = 2149449728u;
                c.S4 = c.S4 - 31540u;
            }
            // Step dispatch: 1 skips initialization, 2 enters L0, 3 enters L1, 0 runs
            // initialization and any other value returns via L2. Because each stage increments the
            // step and falls into the next label, a call at step 0 leaves the step at 2, a call at
            // step 1 or 2 leaves it at 3, and step 3 stays put.
            c.V1 = mem.ReadU16(c.S2 + 44u);
            c.V0 = 1u;
            if (c.V1 == c.V0) {
                c.V0 = ((int)(c.V1) < (int)(2u)) ? 1u : 0u;
            }
            else {
                c.V0 = ((int)(c.V1) < (int)(2u)) ? 1u : 0u;
                if (c.V0 != 0u) {
                    if (c.V1 != 0u) {
                        goto L2;
                    }
                }
                else {
                    c.V0 = 2u;
                    if (c.V1 == c.V0) {
                        c.V0 = 3u;
                        goto L0;
                    }
                    c.V0 = 3u;
                    if (c.V1 != c.V0) {
                        goto L2;
                    }
                    goto L1;
                }
                // Step 0: InitializeEntity_cat gets a fixed data address in A0; RA is loaded with
                // the return address the callee sees, as before every call here.
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 4428u;
                c.RA = 2149338392u;
                InitializeEntity_cat(c, m);
                c.V1 = mem.ReadU16(c.S2 + 48u);
                c.V0 = 1u;
                // Byte +137 becomes 1, word +124 is cleared (it later holds the chain head) and
                // the countdown at +132 is cleared; +36 is set to 168 on both branches.
                mem.WriteU8(c.S2 + 137u, (byte)c.V0);
                c.V0 = 168u;
                mem.WriteU32(c.S2 + 124u, 0x0u);
                mem.WriteU16(c.S2 + 132u, (ushort)0x0);
                // Only an entity whose parameter word is zero spawns a companion. AllocEntity_cat
                // gets start and end addresses 6016 bytes apart and returns the new entity or zero
                // in V0; on success the dispatcher calls a fixed routine with A0 = 25, A1 = this
                // entity and A2 = the new one.
                if (c.V1 != 0u) {
                    mem.WriteU16(c.S2 + 36u, (ushort)c.V0);
                }
                else {
                    mem.WriteU16(c.S2 + 36u, (ushort)c.V0);
                    c.A0 = 2148007936u;
                    c.A0 = c.A0 - 10152u;
                    c.A1 = c.A0 + 6016u;
                    c.RA = 2149338440u;
                    AllocEntity_cat(c, m);
                    if (c.V0 == 0u) {
                        c.A0 = 25u;
                    }
                    else {
                        c.A0 = 25u;
                        c.A1 = c.S2;
                        c.A2 = c.V0;
                        c.RA = 2149338460u;
                        Dispatcher.Call(c, m, 2149309840u);
                    }
                }
                // With parameter bit 1 set, +36 drops by 8, so it ends at 160 instead of 168.
                c.V0 = mem.ReadU16(c.S2 + 48u);
                c.V0 = c.V0 & 2u;
                if (c.V0 != 0u) {
                    c.V0 = mem.ReadU16(c.S2 + 36u);
                    c.V0 = c.V0 - 8u;
                    mem.WriteU16(c.S2 + 36u, (ushort)c.V0);
                }
                // +140 becomes 522 for a zero parameter word and 521 otherwise; the nonzero branch
                // writes 522 first and then overwrites it.
                c.V1 = mem.ReadU16(c.S2 + 48u);
                c.V0 = 522u;
                if (c.V1 == 0u) {
                    mem.WriteU16(c.S2 + 140u, (ushort)c.V0);
                }
                else {
                    mem.WriteU16(c.S2 + 140u, (ushort)c.V0);
                    c.V0 = 521u;
                    mem.WriteU16(c.S2 + 140u, (ushort)c.V0);
                }
            }
            // Steps 0 and 1 call through a function pointer read from the global at 2147745792 -
            // 14368 with A0 = 4 and A1 = 26. The low 16 bits of V0 are sign-extended into A1, so
            // 0xFFFF counts as -1.
            c.A0 = 4u;
            c.V0 = 2147745792u;
            c.V0 = mem.ReadU32(c.V0 - 14368u);
            c.A1 = 26u;
            c.RA = 2149338544u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 << 16;
            c.A1 = (uint)((int)c.V0 >> 16);
            c.V0 = 4294967295u;
            // A result of -1 destroys this entity and leaves through L2 without changing the step.
            if (c.A1 != c.V0) {
                c.V0 = c.A1 << 1;
            }
            else {
                c.V0 = c.A1 << 1;
                c.A0 = c.S2;
                c.RA = 2149338572u;
                DestroyEntity_cat(c, m);
                goto L2;
            }
            // The shift-add chain computes A1 * 52 as ((2*A1 + A1) * 4 + A1) * 4. For index 3: 9,
            // 36, 39, 156, so S1 = 2148007936 + 28652 + 156, the fourth 52-byte record. The index
            // goes to +100 and the record address to +124, bit 0x800000 is set in the word at +52,
            // and the step advances.
            c.V0 = c.V0 + c.A1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.A1;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936u;
            c.V1 = c.V1 + 28652u;
            c.S1 = c.V0 + c.V1;
            c.A0 = mem.ReadU16(c.S2 + 44u);
            c.V0 = mem.ReadU32(c.S2 + 52u);
            c.V1 = 8388608u;
            mem.WriteU32(c.S2 + 100u, c.A1);
            mem.WriteU32(c.S2 + 124u, c.S1);
            c.A0 = c.A0 + 1u;
            c.V0 = c.V0 | c.V1;
            mem.WriteU32(c.S2 + 52u, c.V0);
            mem.WriteU16(c.S2 + 44u, (ushort)c.A0);
            // Step 2 (L0) walks 13 node/sub-record pairs from the record saved at +124. A node's
            // first word points to its sub-record, and a sub-record's first word points to the
            // next node, so two loads advance one pair. S0 walks the table at S4, which ends up
            // holding the 13 node addresses in order.
            L0: ;
            c.S1 = mem.ReadU32(c.S2 + 124u);
            c.S3 = 0u;
            c.S6 = 8u;
            c.S5 = 64u;
            c.S0 = c.S4;
            c.A0 = c.S1;
            while (true) {
                // Every loop in these methods starts each pass with Interrupts.Poll.
                Interrupts.Poll(c, m);
                // Store the node in the current table slot before UnkPolyFunc2_cat is called with
                // A0 = that node.
                mem.WriteU32(c.S0, c.S1);
                c.RA = 2149338676u;
                UnkPolyFunc2_cat(c, m);
                // The sub-record's +20 is set to S3 * 32 - 16, spacing slots 0..12 by 32 from -16
                // up to 368; its +10 copies the entity's +6.
                c.V0 = c.S3 << 5;
                c.V1 = mem.ReadU32(c.S1);
                c.V0 = c.V0 - 16u;
                mem.WriteU16(c.V1 + 20u, (ushort)c.V0);
                c.V1 = mem.ReadU32(c.S1);
                c.V0 = mem.ReadU16(c.S2 + 6u);
                mem.WriteU16(c.V1 + 10u, (ushort)c.V0);
                // Fill the node's byte and halfword fields with fixed values; the entity's +140
                // value goes to +14.
                c.V0 = 21u;
                mem.WriteU16(c.S1 + 26u, (ushort)c.V0);
                c.V1 = mem.ReadU16(c.S2 + 140u);
                c.V0 = 39u;
                mem.WriteU8(c.S1 + 24u, (byte)c.V0);
                mem.WriteU8(c.S1 + 48u, (byte)c.V0);
                c.V0 = 24u;
                mem.WriteU8(c.S1 + 12u, (byte)c.S6);
                mem.WriteU8(c.S1 + 36u, (byte)c.S6);
                mem.WriteU8(c.S1 + 13u, (byte)c.V0);
                mem.WriteU8(c.S1 + 25u, (byte)c.V0);
                mem.WriteU8(c.S1 + 37u, (byte)c.S5);
                mem.WriteU8(c.S1 + 49u, (byte)c.S5);
                mem.WriteU16(c.S1 + 14u, (ushort)c.V1);
                // With a nonzero parameter word the node gets 521 at +14 instead, and 40/72 in
                // place of 24/64 at +13, +25, +37 and +49.
                c.V0 = mem.ReadU16(c.S2 + 48u);
                if (c.V0 == 0u) {
                    c.V0 = 521u;
                }
                else {
                    c.V0 = 521u;
                    mem.WriteU16(c.S1 + 14u, (ushort)c.V0);
                    c.V0 = 40u;
                    mem.WriteU8(c.S1 + 13u, (byte)c.V0);
                    mem.WriteU8(c.S1 + 25u, (byte)c.V0);
                    c.V0 = 72u;
                    mem.WriteU8(c.S1 + 37u, (byte)c.V0);
                    mem.WriteU8(c.S1 + 49u, (byte)c.V0);
                }
                // Only the low 16 bits of 4294955216 are stored at +28 and +40.
                c.V0 = 16448u;
                mem.WriteU16(c.S1 + 4u, (ushort)c.V0);
                mem.WriteU16(c.S1 + 16u, (ushort)c.V0);
                c.V0 = 4294955216u;
                mem.WriteU16(c.S1 + 28u, (ushort)c.V0);
                mem.WriteU16(c.S1 + 40u, (ushort)c.V0);
                c.V0 = 208u;
                mem.WriteU8(c.S1 + 18u, (byte)c.S5);
                mem.WriteU8(c.S1 + 6u, (byte)c.S5);
                mem.WriteU8(c.S1 + 42u, (byte)c.V0);
                mem.WriteU8(c.S1 + 30u, (byte)c.V0);
                // +38 is the entity's +36 minus one. +50 is 6, or 55 when parameter bit 0 is set.
                // S0 moves to the next table slot on both branches.
                c.V1 = mem.ReadU16(c.S2 + 36u);
                c.V0 = 6u;
                mem.WriteU16(c.S1 + 50u, (ushort)c.V0);
                c.V1 = c.V1 - 1u;
                mem.WriteU16(c.S1 + 38u, (ushort)c.V1);
                c.V0 = mem.ReadU16(c.S2 + 48u);
                c.V0 = c.V0 & 1u;
                if (c.V0 == 0u) {
                    c.S0 = c.S0 + 4u;
                }
                else {
                    c.S0 = c.S0 + 4u;
                    c.V0 = 55u;
                    mem.WriteU16(c.S1 + 50u, (ushort)c.V0);
                }
                // Per-slot start values come from two tables indexed by S3: a byte table at
                // 2149056512 + 8612 feeds the sub-record's +38, and a halfword table at +8628
                // feeds its +26.
                c.V1 = mem.ReadU32(c.S1);
                c.At = 2149056512u;
                c.At = c.At + c.S3;
                c.V0 = mem.ReadU8(c.At + 8612u);
                mem.WriteU8(c.V1 + 38u, (byte)c.V0);
                c.V0 = c.S3 << 1;
                c.V1 = mem.ReadU32(c.S1);
                c.At = 2149056512u;
                c.At = c.At + c.V0;
                c.V0 = mem.ReadU16(c.At + 8628u);
                c.S3 = c.S3 + 1u;
                mem.WriteU16(c.V1 + 26u, (ushort)c.V0);
                // Two loads move S1 to the next node. The loop stops once S3 reaches 13, leaving
                // S1 on the node after the thirteenth, which may be zero.
                c.S1 = mem.ReadU32(c.S1);
                c.V0 = ((int)(c.S3) < (int)(13u)) ? 1u : 0u;
                c.S1 = mem.ReadU32(c.S1);
                if (c.V0 == 0u) {
                    break;
                }
                c.A0 = c.S1;
            }
            // Each node past the thirteenth gets +50 = 8; this walk follows the node's first word
            // until it reads zero.
            c.A0 = c.S1;
            if (c.S1 == 0u) {
                c.V0 = 8u;
            }
            else {
                c.V0 = 8u;
                do {
                    Interrupts.Poll(c, m);
                    mem.WriteU16(c.S1 + 50u, (ushort)c.V0);
                    c.S1 = mem.ReadU32(c.S1);
                } while (c.S1 != 0u);
            }
            // The node in slot 0 gets bit 8 set at +50; the rotations below move this flag to
            // whichever node becomes slot 0. The countdown at +132 starts at 2, +46 is cleared and
            // the step advances to 3.
            c.V1 = mem.ReadU32(c.S4);
            c.V0 = mem.ReadU16(c.V1 + 50u);
            c.V0 = c.V0 | 8u;
            mem.WriteU16(c.V1 + 50u, (ushort)c.V0);
            c.V1 = mem.ReadU16(c.S2 + 44u);
            c.V0 = 2u;
            mem.WriteU16(c.S2 + 132u, (ushort)c.V0);
            mem.WriteU16(c.S2 + 46u, (ushort)0x0);
            c.V1 = c.V1 + 1u;
            mem.WriteU16(c.S2 + 44u, (ushort)c.V1);
            // Step 3 (L1): when the countdown at +132 reads zero, slot 0's sub-record is started
            // only if neither it nor slot 1's sub-record has byte +40 set. Starting means +40 = 1
            // and the word at +16 = -32768 (4294934528). The countdown then reloads to 256;
            // otherwise it just decrements. From 2 it reaches the first attempt on the third
            // update, and later attempts come 257 updates apart.
            L1: ;
            c.V0 = mem.ReadU16(c.S2 + 132u);
            if (c.V0 == 0u) {
                c.S1 = mem.ReadU32(c.S4);
                c.A0 = mem.ReadU32(c.S4 + 4u);
                c.A1 = mem.ReadU32(c.S1);
                c.V0 = mem.ReadU32(c.A0);
                c.V1 = mem.ReadU8(c.A1 + 40u);
                c.V0 = mem.ReadU8(c.V0 + 40u);
                c.V1 = c.V1 | c.V0;
                if (c.V1 != 0u) {
                    c.V0 = 1u;
                }
                else {
                    c.V0 = 1u;
                    mem.WriteU8(c.A1 + 40u, (byte)c.V0);
                    c.V1 = mem.ReadU32(c.S1);
                    c.V0 = 4294934528u;
                    mem.WriteU32(c.V1 + 16u, c.V0);
                }
                c.V0 = 256u;
            }
            else {
                c.V0 = mem.ReadU16(c.S2 + 132u);
                c.V0 = c.V0 - 1u;
            }
            mem.WriteU16(c.S2 + 132u, (ushort)c.V0);
            // If slot 0's sub-record +20 is below -80, the table rotates left. That sub-record
            // moves to 32 past slot 12's, and the old slot 0 node loses bit 8 and is parked in the
            // spare fourteenth word at S4+52. The copy loop shifts slots 1..13 down one place, and
            // the new slot 0 gains bit 8.
            c.V0 = mem.ReadU32(c.S4);
            c.V1 = mem.ReadU32(c.V0);
            c.V0 = (uint)(short)mem.ReadU16(c.V1 + 20u);
            c.V0 = ((int)(c.V0) < (int)(-80)) ? 1u : 0u;
            if (c.V0 == 0u) {
                c.A0 = c.S4;
            }
            else {
                c.A0 = c.S4;
                c.V0 = mem.ReadU32(c.S4 + 48u);
                c.V0 = mem.ReadU32(c.V0);
                c.V0 = mem.ReadU16(c.V0 + 20u);
                c.V0 = c.V0 + 32u;
                mem.WriteU16(c.V1 + 20u, (ushort)c.V0);
                c.V1 = mem.ReadU32(c.S4);
                c.A1 = 0u;
                mem.WriteU32(c.S4 + 52u, c.V1);
                c.V0 = mem.ReadU16(c.V1 + 50u);
                c.V0 = c.V0 & 65527u;
                mem.WriteU16(c.V1 + 50u, (ushort)c.V0);
                while (true) {
                    Interrupts.Poll(c, m);
                    c.V0 = mem.ReadU32(c.A0 + 4u);
                    c.A1 = c.A1 + 1u;
                    mem.WriteU32(c.A0, c.V0);
                    c.V0 = ((int)(c.A1) < (int)(13u)) ? 1u : 0u;
                    if (c.V0 == 0u) {
                        break;
                    }
                    c.A0 = c.A0 + 4u;
                }
                c.A0 = c.A0 + 4u;
                c.V1 = mem.ReadU32(c.S4);
                c.V0 = mem.ReadU16(c.V1 + 50u);
                c.V0 = c.V0 | 8u;
                mem.WriteU16(c.V1 + 50u, (ushort)c.V0);
            }
            // If slot 12's sub-record +20 is 337 or more, the table rotates right. Its +20 becomes
            // slot 0's minus 32, the loop copies slots 12..0 up into 13..1, and the old slot 12,
            // now in the spare word, is stored in slot 0. That node gains bit 8; its sub-record
            // gets +40, +16 and +8 cleared and +10 reset from the entity's +6. The node now in
            // slot 1 loses bit 8.
            c.V0 = mem.ReadU32(c.S4 + 48u);
            c.A0 = mem.ReadU32(c.V0);
            c.V0 = (uint)(short)mem.ReadU16(c.A0 + 20u);
            c.V0 = ((int)(c.V0) < (int)(337)) ? 1u : 0u;
            if (c.V0 != 0u) {
                c.V0 = 2863267840u;
            }
            else {
                c.V0 = 2863267840u;
                c.V0 = mem.ReadU32(c.S4);
                c.V0 = mem.ReadU32(c.V0);
                c.A1 = 13u;
                c.V0 = mem.ReadU16(c.V0 + 20u);
                c.V1 = c.S4 + 52u;
                c.V0 = c.V0 - 32u;
                mem.WriteU16(c.A0 + 20u, (ushort)c.V0);
                while (true) {
                    Interrupts.Poll(c, m);
                    c.V0 = mem.ReadU32(c.V1 - 4u);
                    c.A1 = c.A1 - 1u;
                    mem.WriteU32(c.V1, c.V0);
                    if ((int)(c.A1) <= 0) {
                        break;
                    }
                    c.V1 = c.V1 - 4u;
                }
                c.V1 = c.V1 - 4u;
                c.V1 = mem.ReadU32(c.S4 + 52u);
                mem.WriteU32(c.S4, c.V1);
                c.V0 = mem.ReadU16(c.V1 + 50u);
                c.V0 = c.V0 | 8u;
                mem.WriteU16(c.V1 + 50u, (ushort)c.V0);
                c.V0 = mem.ReadU32(c.S4);
                c.V0 = mem.ReadU32(c.V0);
                mem.WriteU8(c.V0 + 40u, (byte)0x0);
                c.V0 = mem.ReadU32(c.S4);
                c.V0 = mem.ReadU32(c.V0);
                mem.WriteU32(c.V0 + 16u, 0x0u);
                c.V0 = mem.ReadU32(c.S4);
                c.V1 = mem.ReadU32(c.V0);
                c.V0 = mem.ReadU16(c.S2 + 6u);
                mem.WriteU16(c.V1 + 10u, (ushort)c.V0);
                c.V0 = mem.ReadU32(c.S4);
                c.V0 = mem.ReadU32(c.V0);
                mem.WriteU16(c.V0 + 8u, (ushort)0x0);
                c.V1 = mem.ReadU32(c.S4 + 4u);
                c.V0 = mem.ReadU16(c.V1 + 50u);
                c.V0 = c.V0 & 65527u;
                mem.WriteU16(c.V1 + 50u, (ushort)c.V0);
                c.V0 = 2863267840u;
            }
            // V0 becomes 0xAAAAAAAB. Taking the product's high word, halving it and multiplying by
            // 3 rebuilds the largest multiple of 3 not above the global word, so the branch runs
            // only when that word is divisible by 3. For 7 the high word is 4, giving 6, so no;
            // for 6 it also gives 6, so yes.
            c.A0 = 2147745792u;
            c.A0 = mem.ReadU32(c.A0 - 13928u);
            c.V0 = c.V0 | 43691u;
            ulong r5 = ((ulong)c.A0 * (ulong)c.V0);
            c.LO = (uint)r5;
            c.HI = (uint)(r5 >> 32);
            c.S1 = mem.ReadU32(c.S4);
            c.V1 = c.HI;
            c.V1 = c.V1 >> 1;
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            if (c.A0 == c.V0) {
                // The sub-record's +26 swings between bounds: byte +38 nonzero counts up, zero
                // counts down. Reaching 17 clears +38 and dropping below -16 sets it, so the value
                // turns at 17 going up and at -17 going down.
                c.V1 = mem.ReadU32(c.S1);
                c.V0 = mem.ReadU8(c.V1 + 38u);
                if (c.V0 != 0u) {
                    c.V0 = mem.ReadU16(c.V1 + 26u);
                    c.V0 = c.V0 + 1u;
                }
                else {
                    c.V0 = mem.ReadU16(c.V1 + 26u);
                    c.V0 = c.V0 - 1u;
                }
                mem.WriteU16(c.V1 + 26u, (ushort)c.V0);
                c.V1 = mem.ReadU32(c.S1);
                c.V0 = (uint)(short)mem.ReadU16(c.V1 + 26u);
                c.V0 = ((int)(c.V0) < (int)(17)) ? 1u : 0u;
                if (c.V0 == 0u) {
                    mem.WriteU8(c.V1 + 38u, (byte)0x0);
                    c.V1 = mem.ReadU32(c.S1);
                }
                c.V0 = (uint)(short)mem.ReadU16(c.V1 + 26u);
                c.V0 = ((int)(c.V0) < (int)(-16)) ? 1u : 0u;
                if (c.V0 == 0u) {
                    c.V0 = 1u;
                }
                else {
                    c.V0 = 1u;
                    mem.WriteU8(c.V1 + 38u, (byte)c.V0);
                }
            }
            // Set up the geometry for slot 0: projection distance 1024 and a screen offset of 128
            // and the entity's signed +6 minus 64.
            c.A0 = 1024u;
            c.RA = 2149339684u;
            SoTN_main.SetGeomScreen(c, m);
            c.A1 = (uint)(short)mem.ReadU16(c.S2 + 6u);
            c.A0 = 128u;
            c.A1 = c.A1 - 64u;
            c.RA = 2149339700u;
            SoTN_main.SetGeomOffset(c, m);
            // The angle at SP+18 is the sub-record's +26, plus 2048 when parameter bit 1 is set.
            // RotMatrix builds the matrix at SP+40 from a fixed vector at 2149056512 + 8668, and
            // RotMatrixY then turns it about Y by that angle.
            mem.WriteU16(c.SP + 16u, (ushort)0x0);
            c.V0 = mem.ReadU32(c.S1);
            c.V1 = mem.ReadU16(c.V0 + 26u);
            mem.WriteU16(c.SP + 18u, (ushort)c.V1);
            c.V0 = mem.ReadU16(c.S2 + 48u);
            c.V0 = c.V0 & 2u;
            if (c.V0 == 0u) {
                c.S0 = c.SP + 40u;
            }
            else {
                c.S0 = c.SP + 40u;
                c.V0 = c.V1 + 2048u;
                mem.WriteU16(c.SP + 18u, (ushort)c.V0);
            }
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 8668u;
            c.A1 = c.S0;
            mem.WriteU16(c.SP + 20u, (ushort)0x0);
            c.RA = 2149339772u;
            SoTN_main.RotMatrix(c, m);
            c.A0 = (uint)(short)mem.ReadU16(c.SP + 18u);
            c.A1 = c.S0;
            c.RA = 2149339784u;
            SoTN_main.RotMatrixY(c, m);
            c.A0 = c.S0;
            c.RA = 2149339792u;
            SoTN_main.SetRotMatrix(c, m);
            c.A0 = c.S0;
            c.V0 = mem.ReadU32(c.S1);
            // The translation is (sub-record +20 minus 128, 64, 1024), so the +20 values, spaced
            // 32 apart, set each slot's x offset.
            c.A1 = c.SP + 24u;
            c.V1 = (uint)(short)mem.ReadU16(c.V0 + 20u);
            c.V0 = 64u;
            mem.WriteU32(c.SP + 28u, c.V0);
            c.V0 = 1024u;
            mem.WriteU32(c.SP + 32u, c.V0);
            c.V1 = c.V1 - 128u;
            mem.WriteU32(c.SP + 24u, c.V1);
            c.RA = 2149339836u;
            SoTN_main.TransMatrix(c, m);
            c.A0 = c.S0;
            c.RA = 2149339844u;
            SoTN_main.SetTransMatrix(c, m);
            // While slot 0's sub-record has +40 set, its +16 is added to +8 and then grows by
            // 1024. Starting from -32768 it reaches 0 after 32 updates, which starts slot 1's
            // sub-record the same way. It reaches 33792 after 65 updates, which clears +40 and
            // stops the motion.
            c.A0 = mem.ReadU32(c.S1);
            c.V0 = mem.ReadU8(c.A0 + 40u);
            if (c.V0 != 0u) {
                c.V0 = mem.ReadU32(c.A0 + 8u);
                c.V1 = mem.ReadU32(c.A0 + 16u);
                c.V0 = c.V0 + c.V1;
                mem.WriteU32(c.A0 + 8u, c.V0);
                c.V1 = mem.ReadU32(c.S1);
                c.V0 = mem.ReadU32(c.V1 + 16u);
                c.V0 = c.V0 + 1024u;
                mem.WriteU32(c.V1 + 16u, c.V0);
                c.A0 = mem.ReadU32(c.S1);
                c.V1 = mem.ReadU32(c.A0 + 16u);
                c.V0 = 33792u;
                if (c.V1 == c.V0) {
                    mem.WriteU8(c.A0 + 40u, (byte)0x0);
                }
                c.V0 = mem.ReadU32(c.S1);
                c.V0 = mem.ReadU32(c.V0 + 16u);
                if (c.V0 != 0u) {
                    c.V0 = 1u;
                }
                else {
                    c.V0 = 1u;
                    c.A0 = mem.ReadU32(c.S4 + 4u);
                    c.V1 = mem.ReadU32(c.A0);
                    mem.WriteU8(c.V1 + 40u, (byte)c.V0);
                    c.V1 = mem.ReadU32(c.A0);
                    c.V0 = 4294934528u;
                    mem.WriteU32(c.V1 + 16u, c.V0);
                }
            }
            // Project slot 0: the node's +20/+22 take the sub-record's +20 and +10. RotTransPers
            // transforms the fixed vector at 2149056512 + 8652, writing screen coordinates to node
            // +44 and extra results to SP+72 and SP+76.
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 8652u;
            c.A1 = c.S1 + 44u;
            c.A2 = c.SP + 72u;
            c.A3 = c.SP + 76u;
            c.S0 = c.S1;
            // S3 counts slots from 1, S5 keeps the matrix address and S4 moves to slot 1. V0 is
            // reloaded with the high half before each pass because the loop ORs in the low half.
            c.S3 = 1u;
            c.V0 = mem.ReadU32(c.S0);
            c.V1 = mem.ReadU32(c.S0);
            c.V0 = mem.ReadU16(c.V0 + 20u);
            c.S5 = c.SP + 40u;
            mem.WriteU16(c.S0 + 20u, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.V1 + 10u);
            c.S4 = c.S4 + 4u;
            mem.WriteU16(c.S0 + 22u, (ushort)c.V0);
            c.RA = 2149340060u;
            SoTN_main.RotTransPers(c, m);
            c.V0 = 2863267840u;
            // Slots 1..12 repeat the slot-0 work: the same divisible-by-3 swing, matrices and
            // motion. A slot whose +16 reaches 0 starts the next slot only while S3 is below 9, so
            // a start passes from slot 0 at most to slot 9.
            while (true) {
                Interrupts.Poll(c, m);
                c.A0 = 2147745792u;
                c.A0 = mem.ReadU32(c.A0 - 13928u);
                c.V0 = c.V0 | 43691u;
                ulong r41 = ((ulong)c.A0 * (ulong)c.V0);
                c.LO = (uint)r41;
                c.HI = (uint)(r41 >> 32);
                c.S1 = mem.ReadU32(c.S4);
                c.V1 = c.HI;
                c.V1 = c.V1 >> 1;
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                if (c.A0 == c.V0) {
                    c.V1 = mem.ReadU32(c.S1);
                    c.V0 = mem.ReadU8(c.V1 + 38u);
                    if (c.V0 != 0u) {
                        c.V0 = mem.ReadU16(c.V1 + 26u);
                        c.V0 = c.V0 + 1u;
                    }
                    else {
                        c.V0 = mem.ReadU16(c.V1 + 26u);
                        c.V0 = c.V0 - 1u;
                    }
                    mem.WriteU16(c.V1 + 26u, (ushort)c.V0);
                    c.V1 = mem.ReadU32(c.S1);
                    c.V0 = (uint)(short)mem.ReadU16(c.V1 + 26u);
                    c.V0 = ((int)(c.V0) < (int)(17)) ? 1u : 0u;
                    if (c.V0 == 0u) {
                        mem.WriteU8(c.V1 + 38u, (byte)0x0);
                        c.V1 = mem.ReadU32(c.S1);
                    }
                    c.V0 = (uint)(short)mem.ReadU16(c.V1 + 26u);
                    c.V0 = ((int)(c.V0) < (int)(-16)) ? 1u : 0u;
                    if (c.V0 == 0u) {
                        c.V0 = 1u;
                    }
                    else {
                        c.V0 = 1u;
                        mem.WriteU8(c.V1 + 38u, (byte)c.V0);
                    }
                }
                mem.WriteU16(c.SP + 16u, (ushort)0x0);
                c.V0 = mem.ReadU32(c.S1);
                c.V1 = mem.ReadU16(c.V0 + 26u);
                mem.WriteU16(c.SP + 18u, (ushort)c.V1);
                c.V0 = mem.ReadU16(c.S2 + 48u);
                c.V0 = c.V0 & 2u;
                if (c.V0 == 0u) {
                    c.A1 = c.S5;
                }
                else {
                    c.A1 = c.S5;
                    c.V0 = c.V1 + 2048u;
                    mem.WriteU16(c.SP + 18u, (ushort)c.V0);
                }
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 8668u;
                mem.WriteU16(c.SP + 20u, (ushort)0x0);
                c.RA = 2149340292u;
                SoTN_main.RotMatrix(c, m);
                c.A0 = (uint)(short)mem.ReadU16(c.SP + 18u);
                c.A1 = c.S5;
                c.RA = 2149340304u;
                SoTN_main.RotMatrixY(c, m);
                c.A0 = c.S5;
                c.RA = 2149340312u;
                SoTN_main.SetRotMatrix(c, m);
                c.A0 = c.S5;
                c.V0 = mem.ReadU32(c.S1);
                c.A1 = c.SP + 24u;
                c.V1 = (uint)(short)mem.ReadU16(c.V0 + 20u);
                c.V0 = 64u;
                mem.WriteU32(c.SP + 28u, c.V0);
                c.V0 = 1024u;
                mem.WriteU32(c.SP + 32u, c.V0);
                c.V1 = c.V1 - 128u;
                mem.WriteU32(c.SP + 24u, c.V1);
                c.RA = 2149340356u;
                SoTN_main.TransMatrix(c, m);
                c.A0 = c.S5;
                c.RA = 2149340364u;
                SoTN_main.SetTransMatrix(c, m);
                c.A0 = mem.ReadU32(c.S1);
                c.V0 = mem.ReadU8(c.A0 + 40u);
                if (c.V0 != 0u) {
                    c.V0 = mem.ReadU32(c.A0 + 8u);
                    c.V1 = mem.ReadU32(c.A0 + 16u);
                    c.V0 = c.V0 + c.V1;
                    mem.WriteU32(c.A0 + 8u, c.V0);
                    c.V1 = mem.ReadU32(c.S1);
                    c.V0 = mem.ReadU32(c.V1 + 16u);
                    c.V0 = c.V0 + 1024u;
                    mem.WriteU32(c.V1 + 16u, c.V0);
                    c.A0 = mem.ReadU32(c.S1);
                    c.V1 = mem.ReadU32(c.A0 + 16u);
                    c.V0 = 33792u;
                    if (c.V1 == c.V0) {
                        mem.WriteU8(c.A0 + 40u, (byte)0x0);
                    }
                    c.V0 = mem.ReadU32(c.S1);
                    c.V0 = mem.ReadU32(c.V0 + 16u);
                    if (c.V0 != 0u) {
                        c.V0 = ((int)(c.S3) < (int)(9u)) ? 1u : 0u;
                    }
                    else {
                        c.V0 = ((int)(c.S3) < (int)(9u)) ? 1u : 0u;
                        if (c.V0 == 0u) {
                            c.V0 = 1u;
                        }
                        else {
                            c.V0 = 1u;
                            c.A0 = mem.ReadU32(c.S4 + 4u);
                            c.V1 = mem.ReadU32(c.A0);
                            mem.WriteU8(c.V1 + 40u, (byte)c.V0);
                            c.V1 = mem.ReadU32(c.A0);
                            c.V0 = 4294934528u;
                            mem.WriteU32(c.V1 + 16u, c.V0);
                        }
                    }
                }
                // Each node links to the previous one. Its +8/+10 copy the previous node's +20/+22
                // and its +32/+34 copy the previous node's projected +44/+46. Then its own +20/+22
                // are set and it is projected into +44, and S0 becomes this node for the next
                // pass.
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 8652u;
                c.V0 = mem.ReadU16(c.S0 + 20u);
                c.V1 = mem.ReadU32(c.S1);
                c.A1 = c.S1 + 44u;
                mem.WriteU16(c.S1 + 8u, (ushort)c.V0);
                c.V0 = mem.ReadU16(c.S0 + 22u);
                c.A2 = c.SP + 72u;
                mem.WriteU16(c.S1 + 10u, (ushort)c.V0);
                c.V0 = mem.ReadU16(c.S0 + 44u);
                c.A3 = c.SP + 76u;
                mem.WriteU16(c.S1 + 32u, (ushort)c.V0);
                c.V0 = mem.ReadU16(c.S0 + 46u);
                c.S4 = c.S4 + 4u;
                mem.WriteU16(c.S1 + 34u, (ushort)c.V0);
                c.V0 = mem.ReadU16(c.V1 + 20u);
                c.V1 = mem.ReadU32(c.S1);
                c.S3 = c.S3 + 1u;
                mem.WriteU16(c.S1 + 20u, (ushort)c.V0);
                c.V0 = mem.ReadU16(c.V1 + 10u);
                c.S0 = c.S1;
                mem.WriteU16(c.S0 + 22u, (ushort)c.V0);
                c.RA = 2149340616u;
                SoTN_main.RotTransPers(c, m);
                // The loop ends after slot 12, when S3 reaches 13.
                c.V0 = ((int)(c.S3) < (int)(13u)) ? 1u : 0u;
                if (c.V0 == 0u) {
                    break;
                }
                c.V0 = 2863267840u;
            }
            c.V0 = 2863267840u;
            // L2 restores the saved registers and pops the frame; the destroy exit and the
            // unknown-step exit also end here.
            L2: ;
            c.RA = mem.ReadU32(c.SP + 108u);
            c.S6 = mem.ReadU32(c.SP + 104u);
            c.S5 = mem.ReadU32(c.SP + 100u);
            c.S4 = mem.ReadU32(c.SP + 96u);
            c.S3 = mem.ReadU32(c.SP + 92u);
            c.S2 = mem.ReadU32(c.SP + 88u);
            c.S1 = mem.ReadU32(c.SP + 84u);
            c.S0 = mem.ReadU32(c.SP + 80u);
            c.SP = c.SP + 112u;
        }

        /// <summary>
        /// Updates the record whose address is in A0, but only on calls where the shared global
        /// word at 2147745792 - 13928 is a multiple of the byte at +48. With +48 = 4, only every
        /// fourth value of that word passes.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void FadeOutEmber_cat(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            c.V0 = mem.ReadU8(c.A0 + 48u);
            c.V1 = 2147745792u;
            c.V1 = mem.ReadU32(c.V1 - 13928u);
            if (c.V0 != 0u) {
                // Unsigned division with the quotient in LO and the remainder in HI. A zero
                // divisor skips the division and traps through Bios.Break.
                c.LO = c.V1 / c.V0;
                c.HI = c.V1 % c.V0;
            }
            if (c.V0 == 0u) Bios.Break(c, m);
            c.V0 = c.HI;
            // Halfword +10 falls by one on each update. Its 16-bit result is sign-extended and
            // compared with byte +36 plus 144, so with +36 = 16 the fade starts once +10 drops
            // below 160.
            if (c.V0 == 0u) {
                c.V0 = mem.ReadU16(c.A0 + 10u);
                c.V1 = mem.ReadU8(c.A0 + 36u);
                c.V0 = c.V0 - 1u;
                mem.WriteU16(c.A0 + 10u, (ushort)c.V0);
                c.V0 = c.V0 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V1 = c.V1 + 144u;
                c.V0 = (((int)c.V0) < ((int)c.V1)) ? 1u : 0u;
                // Bytes +4, +5 and +6 drop by 8, 4 and 4; adding 248 or 252 and storing one byte
                // keeps only the low 8 bits. For example, +4 = 12 becomes 4.
                if (c.V0 != 0u) {
                    c.V0 = mem.ReadU8(c.A0 + 4u);
                    c.V1 = mem.ReadU8(c.A0 + 6u);
                    c.V0 = c.V0 + 248u;
                    mem.WriteU8(c.A0 + 4u, (byte)c.V0);
                    c.V0 = mem.ReadU8(c.A0 + 5u);
                    c.V1 = c.V1 + 252u;
                    mem.WriteU8(c.A0 + 6u, (byte)c.V1);
                    c.V0 = c.V0 + 252u;
                    mem.WriteU8(c.A0 + 5u, (byte)c.V0);
                }
                // Once byte +4 is below 8, byte +43 is cleared and +50 is set to 8; otherwise the
                // method returns with those fields untouched. V0 holds 8 on both exits.
                c.V0 = mem.ReadU8(c.A0 + 4u);
                c.V0 = (c.V0 < 8u) ? 1u : 0u;
                if (c.V0 == 0u) {
                    c.V0 = 8u;
                    return;
                }
                c.V0 = 8u;
                mem.WriteU8(c.A0 + 43u, (byte)0x0);
                mem.WriteU16(c.A0 + 50u, (ushort)c.V0);
            }
        }
    }
}
