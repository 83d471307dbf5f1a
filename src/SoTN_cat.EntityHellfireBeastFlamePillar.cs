/*
 * Runs two per-frame entity updates on an emulated CPU context and memory: a flame pillar driven
 * by a step halfword at entity offset 44 (values 0 to 3), and a second entity that follows the
 * entity stored 188 bytes before it. Each routine takes its entity address in A0, saves the
 * callee-saved registers it uses on an emulated stack frame, and restores them at one shared exit
 * label. The pillar gets linked records through indirect calls whose pointers are read from fixed
 * addresses, keeps record pointers at +124 and +164, and walks those chains in later steps. It
 * destroys itself when a fetch returns -1 or zero, or when its step 3 counters run out.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled {
    public static partial class SoTN_cat {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityHellfireBeastFlamePillar(CpuContext c, IMemory m) {
            // Reserves a 152-byte frame with the saved registers at offsets 128 to 148; they are
            // restored at label_018568, so every exit path has to pass through that label.
            var ps = (PSMemory)m;
            c.SP = c.SP - 152u;
            ps.WriteU32(c.SP + 132u, c.S1);
            // S1 holds the entity address for the whole routine, because A0 is reused for call
            // arguments.
            c.S1 = c.A0;
            ps.WriteU32(c.SP + 148u, c.RA);
            ps.WriteU32(c.SP + 144u, c.S4);
            ps.WriteU32(c.SP + 140u, c.S3);
            ps.WriteU32(c.SP + 136u, c.S2);
            ps.WriteU32(c.SP + 128u, c.S0);
            // Copies 8 bytes from a fixed address into the frame at SP+112 using left/right word
            // pairs, which work at any alignment; step 2 later puts these bytes at the start of
            // the block passed to SetDrawEnv.
            c.A1 = 2149253120u;
            c.A1 = c.A1 + 27568u;
            c.V0 = ps.ReadWordLeft(c.V0, c.A1 + 3u);
            c.V0 = ps.ReadWordRight(c.V0, c.A1);
            c.V1 = ps.ReadWordLeft(c.V1, c.A1 + 7u);
            c.V1 = ps.ReadWordRight(c.V1, c.A1 + 4u);
            ps.WriteWordLeft(c.SP + 115u, c.V0);
            ps.WriteWordRight(c.SP + 112u, c.V0);
            ps.WriteWordLeft(c.SP + 119u, c.V1);
            ps.WriteWordRight(c.SP + 116u, c.V1);
            // Dispatches on the step halfword at +44: 0 initializes and then runs the step 1 code
            // in the same call, 1 starts at the code after this block, 2 jumps to label_01853c, 3
            // zeroes the spawn counter S2 and jumps to label_018540, and any other value returns
            // at once.
            c.V1 = (uint)(ps.ReadU16(c.S1 + 44u));
            c.V0 = 1u;
            if(c.V1 == c.V0) {
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
            }
            else {
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
                if(c.V0 != 0) {
                    if(c.V1 != 0) {
                        goto label_018568;
                    }
                }
                else {
                    c.V0 = 2u;
                    if(c.V1 == c.V0) {
                        c.V0 = 3u;
                        goto label_01853c;
                    }
                    c.V0 = 3u;
                    if(c.V1 == c.V0) {
                        c.S2 = 0u;
                        goto label_018540;
                    }
                    c.S2 = 0u;
                    goto label_018568;
                }
                // Step 0 initializes the entity from a fixed descriptor address, sets +84 to 2 and
                // clears +86, +70 and +71.
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 4656u;
                c.RA = 2149374956u;
                InitializeEntity_cat(c, m);
                c.A0 = 2u;
                c.V0 = 2u;
                ps.WriteU16(c.S1 + 84u, (ushort)c.V0);
                ps.WriteU16(c.S1 + 86u, 0);
                ps.WriteU8(c.S1 + 71u, 0);
                ps.WriteU8(c.S1 + 70u, 0);
                // Calls the function whose pointer is stored at a fixed address with A0 = 2 and A1
                // = 1; the result is sign-extended from 16 bits, and -1 destroys the entity.
                c.V0 = 2147745792u;
                c.V0 = ps.ReadU32(c.V0 - 14408u);
                c.A1 = 1u;
                c.RA = 2149375000u;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = c.V0 << 16;
                c.A1 = (uint)((int)c.V0 >> 16);
                c.V0 = 4294967295u;
                if(c.A1 == c.V0) {
                    c.V0 = c.A1 << 1;
                    goto label_018564;
                }
                // Turns the index into a record address. The shifts and adds compute 3A, then
                // 4*3A+A = 13A, then 4*13A = 52A, so index 3 lands 156 bytes past the table base.
                c.V0 = c.A1 << 1;
                c.V0 = c.V0 + c.A1;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.A1;
                c.V0 = c.V0 << 2;
                c.V1 = 2148007936u;
                c.V1 = c.V1 + 28652u;
                c.S0 = c.V0 + c.V1;
                c.V0 = ps.ReadU32(c.S1 + 52u);
                c.V1 = (uint)(ps.ReadU16(c.S1 + 2u));
                c.A0 = 1568u;
                // Stores the index at +100 and the record pointer at +124, and sets bit 0x800000
                // in the flag word at +52; step 2 clears that bit before it fetches a new record.
                ps.WriteU32(c.S1 + 100u, c.A1);
                c.A1 = 8388608u;
                ps.WriteU32(c.S1 + 124u, c.S0);
                c.V0 = c.V0 | c.A1;
                ps.WriteU32(c.S1 + 52u, c.V0);
                // Copies the entity's +2 halfword into the record's offsets 20 and 8, and its +6
                // halfword into offsets 22 and 10. It also sets the record bytes at 4, 5 and 6 to
                // 192, 128 and 32, and bytes 16 through 18 to 32.
                ps.WriteU16(c.S0 + 20u, (ushort)c.V1);
                ps.WriteU16(c.S0 + 8u, (ushort)c.V1);
                c.V1 = (uint)(ps.ReadU16(c.S1 + 6u));
                c.V0 = 192u;
                ps.WriteU8(c.S0 + 4u, (byte)c.V0);
                c.V0 = 128u;
                ps.WriteU8(c.S0 + 5u, (byte)c.V0);
                c.V0 = 32u;
                ps.WriteU8(c.S0 + 6u, (byte)c.V0);
                ps.WriteU8(c.S0 + 18u, (byte)c.V0);
                ps.WriteU8(c.S0 + 17u, (byte)c.V0);
                ps.WriteU8(c.S0 + 16u, (byte)c.V0);
                ps.WriteU16(c.S0 + 22u, (ushort)c.V1);
                ps.WriteU16(c.S0 + 10u, (ushort)c.V1);
                // The record's +38 becomes the entity's +36 plus 8 and its +50 becomes 51; sound
                // 1568 is then played before control falls into step 1.
                c.V0 = (uint)(ps.ReadU16(c.S1 + 36u));
                c.V1 = 51u;
                ps.WriteU16(c.S0 + 50u, (ushort)c.V1);
                c.V0 = c.V0 + 8u;
                ps.WriteU16(c.S0 + 38u, (ushort)c.V0);
                c.RA = 2149375160u;
                PlaySfxPositional_cat(c, m);
            }
            // Step 1 has two phases chosen by the halfword at +46. While it is zero, the record's
            // halfword at +10 drops by 32 each frame; after that the record is faded by
            // PrimDecreaseBrightness_cat with A1 = 7.
            c.V0 = (uint)(ps.ReadU16(c.S1 + 46u));
            c.S0 = ps.ReadU32(c.S1 + 124u);
            if(c.V0 != 0) {
                c.A0 = c.S0;
            }
            else {
                c.A0 = c.S0;
                c.V0 = (uint)(ps.ReadU16(c.S0 + 10u));
                c.V0 = c.V0 - 32u;
                ps.WriteU16(c.S0 + 10u, (ushort)c.V0);
                // Masking with 0xFF00 detects when the 16-bit value leaves the range 0 to 255.
                // From 40 it goes to 8 (mask 0, so it keeps moving); then 8 - 32 wraps to 0xFFE8
                // (mask nonzero), which moves +46 to the fade phase.
                c.V0 = c.V0 & 65280u;
                if(c.V0 == 0) {
                    goto label_018568;
                }
                c.V0 = (uint)(ps.ReadU16(c.S1 + 46u));
                c.V0 = c.V0 + 1u;
                ps.WriteU16(c.S1 + 46u, (ushort)c.V0);
                goto label_018568;
            }
            c.A1 = 7u;
            c.RA = 2149375232u;
            PrimDecreaseBrightness_cat(c, m);
            // A nonzero result keeps the fade going. Zero jumps to label_018560, which advances
            // the step to 2.
            if(c.V0 != 0) {
                goto label_018568;
            }
            goto label_018560;
            label_01853c: ;
            // Step 2 passes the old index from +100 to the function at a neighbouring fixed
            // pointer. It then clears bit 0x800000 with mask 0xFF7FFFFF and fetches a new record
            // with A0 = 4 and A1 = 18.
            c.A0 = ps.ReadU32(c.S1 + 100u);
            c.V0 = 2147745792u;
            c.V0 = ps.ReadU32(c.V0 - 14412u);
            c.RA = 2149375272u;
            Dispatcher.Call(c, m, c.V0);
            c.V1 = 4286513152u;
            c.V1 = c.V1 | 65535u;
            c.V0 = ps.ReadU32(c.S1 + 52u);
            c.A0 = 4u;
            c.V0 = c.V0 & c.V1;
            ps.WriteU32(c.S1 + 52u, c.V0);
            c.V0 = 2147745792u;
            c.V0 = ps.ReadU32(c.V0 - 14408u);
            c.A1 = 18u;
            c.RA = 2149375316u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 << 16;
            c.A1 = (uint)((int)c.V0 >> 16);
            c.V0 = 4294967295u;
            if(c.A1 == c.V0) {
                c.V0 = c.A1 << 1;
                goto label_018564;
            }
            c.V0 = c.A1 << 1;
            c.V0 = c.V0 + c.A1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.A1;
            c.V0 = c.V0 << 2;
            // Uses the same 52-byte record arithmetic as step 0, but this record's address goes to
            // +164 instead of +124.
            c.V1 = 2148007936u;
            c.V1 = c.V1 + 28652u;
            c.S0 = c.V0 + c.V1;
            c.V0 = ps.ReadU32(c.S1 + 52u);
            c.V1 = 8388608u;
            ps.WriteU32(c.S1 + 100u, c.A1);
            ps.WriteU32(c.S1 + 164u, c.S0);
            c.V0 = c.V0 | c.V1;
            ps.WriteU32(c.S1 + 52u, c.V0);
            c.V0 = 2147745792u;
            // Calls the function at a third fixed pointer with the record. A nonzero result in T0
            // becomes SetDrawEnv's first argument, and zero destroys the entity.
            c.V0 = ps.ReadU32(c.V0 - 14340u);
            c.A0 = c.S0;
            c.RA = 2149375408u;
            Dispatcher.Call(c, m, c.V0);
            c.T0 = c.V0;
            if(c.T0 == 0) {
                c.V0 = 7u;
                goto label_018564;
            }
            c.V0 = 7u;
            ps.WriteU8(c.S0 + 7u, (byte)c.V0);
            // Copies a 92-byte block into the frame at SP+16, starting 4 bytes past a pointer read
            // from a fixed address. The loop moves 16 bytes per pass until A2 reaches the source
            // plus 84, which takes five passes for 80 bytes, and the tail copies the last 12.
            c.V0 = 2147942400u;
            c.V0 = ps.ReadU32(c.V0 - 15492u);
            c.A3 = c.SP + 16u;
            c.A2 = c.V0 + 4u;
            c.T1 = c.V0 + 84u;
            while(true) {
                Interrupts.Poll(c, m);
                c.V0 = ps.ReadU32(c.A2);
                c.V1 = ps.ReadU32(c.A2 + 4u);
                c.A0 = ps.ReadU32(c.A2 + 8u);
                c.A1 = ps.ReadU32(c.A2 + 12u);
                ps.WriteU32(c.A3, c.V0);
                ps.WriteU32(c.A3 + 4u, c.V1);
                ps.WriteU32(c.A3 + 8u, c.A0);
                ps.WriteU32(c.A3 + 12u, c.A1);
                c.A2 = c.A2 + 16u;
                if(c.A2 == c.T1) {
                    break;
                }
                c.A3 = c.A3 + 16u;
            }
            c.A3 = c.A3 + 16u;
            c.V0 = ps.ReadU32(c.A2);
            c.V1 = ps.ReadU32(c.A2 + 4u);
            c.A0 = ps.ReadU32(c.A2 + 8u);
            ps.WriteU32(c.A3, c.V0);
            ps.WriteU32(c.A3 + 4u, c.V1);
            ps.WriteU32(c.A3 + 8u, c.A0);
            // Edits the copy before SetDrawEnv reads it. The byte at block offset 24 becomes 1,
            // the first 8 bytes are replaced by the bytes saved at SP+112, and the halfwords at
            // offsets 8 and 10 become 0 and 256.
            c.V0 = 1u;
            ps.WriteU8(c.SP + 40u, (byte)c.V0);
            c.V0 = ps.ReadWordLeft(c.V0, c.SP + 115u);
            c.V0 = ps.ReadWordRight(c.V0, c.SP + 112u);
            c.V1 = ps.ReadWordLeft(c.V1, c.SP + 119u);
            c.V1 = ps.ReadWordRight(c.V1, c.SP + 116u);
            ps.WriteWordLeft(c.SP + 19u, c.V0);
            ps.WriteWordRight(c.SP + 16u, c.V0);
            ps.WriteWordLeft(c.SP + 23u, c.V1);
            ps.WriteWordRight(c.SP + 20u, c.V1);
            c.A0 = c.T0;
            c.A1 = c.SP + 16u;
            c.V0 = 256u;
            ps.WriteU16(c.SP + 24u, 0);
            ps.WriteU16(c.SP + 26u, (ushort)c.V0);
            c.RA = 2149375576u;
            SoTN_main.SetDrawEnv(c, m);
            // The first record gets +38 = 255 and +50 = 8. Its first word links to the next
            // record, which is passed to the same function, and a zero result destroys the entity.
            c.V0 = 255u;
            ps.WriteU16(c.S0 + 38u, (ushort)c.V0);
            c.V0 = 8u;
            ps.WriteU16(c.S0 + 50u, (ushort)c.V0);
            c.S0 = ps.ReadU32(c.S0);
            c.V0 = 2147745792u;
            c.V0 = ps.ReadU32(c.V0 - 14340u);
            c.A0 = c.S0;
            c.RA = 2149375616u;
            Dispatcher.Call(c, m, c.V0);
            if(c.V0 == 0) {
                c.V0 = 7u;
                goto label_018564;
            }
            c.V0 = 7u;
            ps.WriteU8(c.S0 + 7u, (byte)c.V0);
            // The second record gets +38 = 257 and +50 = 2056. The record it links to, which may
            // be null, becomes the chain head at +124.
            c.V0 = 257u;
            ps.WriteU16(c.S0 + 38u, (ushort)c.V0);
            c.V0 = 2056u;
            ps.WriteU16(c.S0 + 50u, (ushort)c.V0);
            c.S0 = ps.ReadU32(c.S0);
            if(c.S0 == 0) {
                ps.WriteU32(c.S1 + 124u, c.S0);
            }
            else {
                ps.WriteU32(c.S1 + 124u, c.S0);
                // Sets up each remaining record. Bytes 4 to 6 become 96, and that word is copied
                // to offsets 16, 28 and 40. Bytes 12, 13, 24 and 37 become 0, bytes 36 and 48
                // become 18, and bytes 25 and 49 become 63. Halfword +26 becomes 272, +50 becomes
                // 8, and +38 takes the entity's +36.
                c.T1 = 272u;
                c.A3 = 18u;
                c.A2 = 63u;
                c.A1 = 96u;
                c.T0 = 8u;
                do {
                    Interrupts.Poll(c, m);
                    ps.WriteU8(c.S0 + 6u, (byte)c.A1);
                    ps.WriteU8(c.S0 + 5u, (byte)c.A1);
                    ps.WriteU8(c.S0 + 4u, (byte)c.A1);
                    // The word at +4 holds the three bytes just written plus byte 7. Byte 43 is
                    // cleared after the copy to +40, so that copied word's top byte ends up zero.
                    c.V0 = ps.ReadU32(c.S0 + 4u);
                    c.V1 = ps.ReadU32(c.S0 + 4u);
                    c.A0 = ps.ReadU32(c.S0 + 4u);
                    ps.WriteU16(c.S0 + 26u, (ushort)c.T1);
                    ps.WriteU8(c.S0 + 24u, 0);
                    ps.WriteU8(c.S0 + 12u, 0);
                    ps.WriteU8(c.S0 + 48u, (byte)c.A3);
                    ps.WriteU8(c.S0 + 36u, (byte)c.A3);
                    ps.WriteU8(c.S0 + 37u, 0);
                    ps.WriteU8(c.S0 + 13u, 0);
                    ps.WriteU8(c.S0 + 49u, (byte)c.A2);
                    ps.WriteU8(c.S0 + 25u, (byte)c.A2);
                    ps.WriteU32(c.S0 + 16u, c.V0);
                    ps.WriteU32(c.S0 + 28u, c.V1);
                    ps.WriteU32(c.S0 + 40u, c.A0);
                    ps.WriteU8(c.S0 + 43u, 0);
                    c.V0 = (uint)(ps.ReadU16(c.S1 + 36u));
                    ps.WriteU16(c.S0 + 50u, (ushort)c.T0);
                    ps.WriteU16(c.S0 + 38u, (ushort)c.V0);
                    c.S0 = ps.ReadU32(c.S0);
                } while(c.S0 != 0);
            }
            // FindFirstUnkPrim_cat searches the chain from +124. The record it returns, if any,
            // gets byte 43 = 1, which is what marks it for UpdateFlamePillarPrims in step 3, and
            // takes the entity's +6 value at offsets 10, 22, 34 and 46.
            c.A0 = ps.ReadU32(c.S1 + 124u);
            c.RA = 2149375796u;
            FindFirstUnkPrim_cat(c, m);
            c.S0 = c.V0;
            if(c.S0 == 0) {
                c.A0 = 1632u;
            }
            else {
                c.A0 = 1632u;
                c.V0 = 1u;
                ps.WriteU8(c.S0 + 43u, (byte)c.V0);
                ps.WriteU8(c.S0 + 19u, 0);
                c.V0 = (uint)(ps.ReadU16(c.S1 + 6u));
                ps.WriteU16(c.S0 + 22u, (ushort)c.V0);
                ps.WriteU16(c.S0 + 10u, (ushort)c.V0);
                c.V1 = (uint)(ps.ReadU16(c.S1 + 6u));
                c.V0 = 55u;
                ps.WriteU16(c.S0 + 50u, (ushort)c.V0);
                ps.WriteU16(c.S0 + 46u, (ushort)c.V1);
                ps.WriteU16(c.S0 + 34u, (ushort)c.V1);
            }
            // Starts the step 3 counters with +128 at 24 and +132 at -16 (0xFFF0), plays sound
            // 1632, and then advances the step to 3 through label_018560.
            c.V0 = 24u;
            ps.WriteU16(c.S1 + 128u, (ushort)c.V0);
            c.V0 = 4294967280u;
            ps.WriteU16(c.S1 + 132u, (ushort)c.V0);
            c.RA = 2149375876u;
            PlaySfxPositional_cat(c, m);
            // Shared by steps 1 and 2 to move to the next step.
            label_018560: ;
            c.V0 = (uint)(ps.ReadU16(c.S1 + 44u));
            c.V0 = c.V0 + 1u;
            ps.WriteU16(c.S1 + 44u, (ushort)c.V0);
            goto label_018568;
            label_018540: ;
            // Step 3 clears +50 of the record at +164 and sets +50 of the record it links to to
            // 2048.
            c.S3 = 2148007936u;
            c.S3 = c.S3 - 10152u;
            c.S0 = ps.ReadU32(c.S1 + 164u);
            c.S4 = 32u;
            ps.WriteU16(c.S0 + 50u, 0);
            c.S0 = ps.ReadU32(c.S0);
            c.V0 = 2048u;
            ps.WriteU16(c.S0 + 50u, (ushort)c.V0);
            c.A0 = c.S3;
            // S2 starts at 0 and the loop exits once S2 is above 0, so there is one spawn attempt
            // per frame, whether or not AllocEntity_cat, given the range S3 to S3+6016, returns an
            // entity.
            while(true) {
                Interrupts.Poll(c, m);
                c.A1 = c.S3 + 6016u;
                c.RA = 2149375940u;
                AllocEntity_cat(c, m);
                c.S0 = c.V0;
                if(c.S0 == 0) {
                    c.S2 = c.S2 + 1u;
                }
                else {
                    c.S2 = c.S2 + 1u;
                    // Creates the new entity from this one with value 53. It then sets its +2 to a
                    // random 0 to 15, its +6 to 32 and its +48 to a random 0 or 1, and stores a
                    // pointer back to this entity at its +128.
                    c.A0 = 53u;
                    c.A1 = c.S0;
                    c.RA = 2149375964u;
                    CreateEntityFromCurrentEntity_cat(c, m);
                    c.RA = 2149375972u;
                    Random_cat(c, m);
                    c.V0 = c.V0 & 15u;
                    ps.WriteU16(c.S0 + 2u, (ushort)c.V0);
                    ps.WriteU16(c.S0 + 6u, (ushort)c.S4);
                    c.RA = 2149375988u;
                    Random_cat(c, m);
                    c.V0 = c.V0 & 1u;
                    ps.WriteU16(c.S0 + 48u, (ushort)c.V0);
                    ps.WriteU32(c.S0 + 128u, c.S1);
                }
                if((int)c.S2 > 0) {
                    break;
                }
                c.A0 = c.S3;
            }
            c.A0 = c.S3;
            // Passes each record in the chain at +124 that has byte 43 set to
            // UpdateFlamePillarPrims. S0 is reloaded from +124 only if the chain is non-empty;
            // otherwise it stays null and the next walk is skipped.
            c.S0 = ps.ReadU32(c.S1 + 124u);
            if(c.S0 != 0) {
                do {
                    Interrupts.Poll(c, m);
                    c.V0 = (uint)(ps.ReadU8(c.S0 + 43u));
                    if(c.V0 != 0) {
                        c.A0 = c.S0;
                        c.RA = 2149376048u;
                        UpdateFlamePillarPrims(c, m);
                    }
                    c.S0 = ps.ReadU32(c.S0);
                } while(c.S0 != 0);
                c.S0 = ps.ReadU32(c.S1 + 124u);
            }
            // Each record's byte 19 grows by 2 per frame and wraps at 256.
            if(c.S0 != 0) {
                do {
                    Interrupts.Poll(c, m);
                    c.V0 = (uint)(ps.ReadU8(c.S0 + 19u));
                    c.V0 = c.V0 + 2u;
                    ps.WriteU8(c.S0 + 19u, (byte)c.V0);
                    c.S0 = ps.ReadU32(c.S0);
                } while(c.S0 != 0);
            }
            // Increments the +132 counter and tests it as a signed 16-bit value: it is negative
            // for the first 16 frames of step 3 (from -15 down to -1 after the increment) and
            // non-negative afterwards.
            c.V0 = (uint)(ps.ReadU16(c.S1 + 132u));
            c.V0 = c.V0 + 1u;
            ps.WriteU16(c.S1 + 132u, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            if((int)c.V0 >= 0) {
                // Once the counter is non-negative, every frame sets bytes +70/+71 to 12 and 48
                // and halfwords +16/+18 to -4 and -48. Sound 1621 plays whenever the low three
                // bits of +132 are zero, which is every eighth frame.
                c.V1 = 4294967248u;
            }
            else {
                // While the counter is still negative, each record's byte 19 grows by 6 more. +128
                // also counts up by one until it reaches 32, so starting from 24 it hits that cap
                // after 8 of the 16 frames.
                c.V1 = 4294967248u;
                c.S0 = ps.ReadU32(c.S1 + 124u);
                if(c.S0 != 0) {
                    do {
                        Interrupts.Poll(c, m);
                        c.V0 = (uint)(ps.ReadU8(c.S0 + 19u));
                        c.V0 = c.V0 + 6u;
                        ps.WriteU8(c.S0 + 19u, (byte)c.V0);
                        c.S0 = ps.ReadU32(c.S0);
                    } while(c.S0 != 0);
                }
                c.V0 = (uint)((short)(ps.ReadU16(c.S1 + 128u)));
                c.V1 = c.V0;
                c.V0 = (uint)((int)c.V0 < 32 ? 1 : 0);
                if(c.V0 == 0) {
                    c.V0 = c.V1 + 1u;
                    goto label_018ac8;
                }
                c.V0 = c.V1 + 1u;
                ps.WriteU16(c.S1 + 128u, (ushort)c.V0);
                goto label_018ac8;
            }
            c.V0 = 12u;
            ps.WriteU8(c.S1 + 70u, (byte)c.V0);
            c.V0 = 48u;
            ps.WriteU8(c.S1 + 71u, (byte)c.V0);
            c.V0 = 4294967292u;
            ps.WriteU16(c.S1 + 16u, (ushort)c.V0);
            c.V0 = (uint)(ps.ReadU16(c.S1 + 132u));
            c.V0 = c.V0 & 7u;
            if(c.V0 != 0) {
                ps.WriteU16(c.S1 + 18u, (ushort)c.V1);
            }
            else {
                ps.WriteU16(c.S1 + 18u, (ushort)c.V1);
                c.A0 = 1621u;
                c.RA = 2149376272u;
                PlaySfxPositional_cat(c, m);
            }
            // Nothing more happens until +132 reaches 97, which is 113 frames after its start at
            // -16. From then on, +128 counts down by one each frame and +60 is cleared.
            label_018ac8: ;
            c.V0 = (uint)((short)(ps.ReadU16(c.S1 + 132u)));
            c.V0 = (uint)((int)c.V0 < 97 ? 1 : 0);
            if(c.V0 != 0) {
                goto label_018568;
            }
            c.V0 = (uint)(ps.ReadU16(c.S1 + 128u));
            c.V0 = c.V0 - 1u;
            ps.WriteU16(c.S1 + 128u, (ushort)c.V0);
            c.V0 = (uint)((short)(ps.ReadU16(c.S1 + 128u)));
            // The entity is destroyed on the frame +128 drops below zero, which is the 33rd
            // decrement from 32.
            if((int)c.V0 >= 0) {
                ps.WriteU16(c.S1 + 60u, 0);
                goto label_018568;
            }
            ps.WriteU16(c.S1 + 60u, 0);
            // Reached when a record fetch returns -1 or zero, or when the countdown ends.
            label_018564: ;
            c.A0 = c.S1;
            c.RA = 2149376332u;
            DestroyEntity_cat(c, m);
            // Restores the registers saved at entry and releases the frame.
            label_018568: ;
            c.RA = ps.ReadU32(c.SP + 148u);
            c.S4 = ps.ReadU32(c.SP + 144u);
            c.S3 = ps.ReadU32(c.SP + 140u);
            c.S2 = ps.ReadU32(c.SP + 136u);
            c.S1 = ps.ReadU32(c.SP + 132u);
            c.S0 = ps.ReadU32(c.SP + 128u);
            c.SP = c.SP + 152u;
        }

        /// <summary>
        /// Updates an entity tied to the entity 188 bytes before it (S1). It copies that entity's
        /// +2, +6 and +20 halfwords, sets its own +60 to 1 only when that entity's +86 equals 35,
        /// and destroys itself once that entity's +38 is zero.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityHellfireBeastPunchHitbox(CpuContext c, IMemory m) {
            var ps = (PSMemory)m;
            c.SP = c.SP - 32u;
            ps.WriteU32(c.SP + 16u, c.S0);
            c.S0 = c.A0;
            ps.WriteU32(c.SP + 24u, c.RA);
            ps.WriteU32(c.SP + 20u, c.S1);
            c.V0 = (uint)(ps.ReadU16(c.S0 + 44u));
            if(c.V0 != 0) {
                c.S1 = c.S0 - 188u;
            }
            else {
                // Initialization runs only while the step halfword at +44 is zero. It uses a fixed
                // descriptor address, sets bytes +70/+71 to 10 and 4, and sets halfwords +16/+18
                // to -36 and 4.
                c.S1 = c.S0 - 188u;
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 4644u;
                c.RA = 2149376420u;
                InitializeEntity_cat(c, m);
                c.V0 = 10u;
                ps.WriteU8(c.S0 + 70u, (byte)c.V0);
                c.V0 = 4u;
                ps.WriteU8(c.S0 + 71u, (byte)c.V0);
                c.V0 = 4294967260u;
                ps.WriteU16(c.S0 + 16u, (ushort)c.V0);
                c.V0 = 4u;
                ps.WriteU16(c.S0 + 18u, (ushort)c.V0);
            }
            // The offsets from S0 of -186, -182, -168 and -102 are fields +2, +6, +20 and +86 of
            // the entity at S1.
            c.V1 = (uint)(ps.ReadU16(c.S0 + 4294967114u));
            c.V0 = (uint)(ps.ReadU16(c.S0 + 4294967110u));
            c.A0 = (uint)(ps.ReadU16(c.S0 + 4294967128u));
            ps.WriteU16(c.S0 + 6u, (ushort)c.V1);
            // The +86 value is sign-extended, so the comparison with 35 is made on the signed
            // 16-bit value.
            c.V1 = (uint)((short)(ps.ReadU16(c.S0 + 4294967194u)));
            ps.WriteU16(c.S0 + 2u, (ushort)c.V0);
            c.V0 = 35u;
            if(c.V1 != c.V0) {
                ps.WriteU16(c.S0 + 20u, (ushort)c.A0);
            }
            else {
                ps.WriteU16(c.S0 + 20u, (ushort)c.A0);
                c.V0 = 1u;
                ps.WriteU16(c.S0 + 60u, (ushort)c.V0);
                goto label_018640;
            }
            ps.WriteU16(c.S0 + 60u, 0);
            label_018640: ;
            // The copies above are still made on the frame this entity is destroyed because the
            // other entity's +38 is zero.
            c.V0 = (uint)(ps.ReadU16(c.S1 + 38u));
            if(c.V0 == 0) {
                c.A0 = c.S0;
                c.RA = 2149376528u;
                DestroyEntity_cat(c, m);
            }
            c.RA = ps.ReadU32(c.SP + 24u);
            c.S1 = ps.ReadU32(c.SP + 20u);
            c.S0 = ps.ReadU32(c.SP + 16u);
            c.SP = c.SP + 32u;
        }
    }
}
