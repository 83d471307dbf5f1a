/*
 * Runs one frame of a cutscene entity against the register context c and the memory m. The entity
 * address arrives in A0 and stays in S2: its halfword at +44 picks a handler through a jump table
 * held in memory, and its halfword at +46 picks a sub-step inside one handler. One handler is a
 * byte-code interpreter that fetches bytes through the script pointer word at 0x801A0000 − 20876;
 * it sends values below 25 through a second jump table and draws every other value as a character
 * with SoTN_main.MoveImage. Handlers share fixed global words near 0x801A0000, chiefly a wait
 * counter byte, a 32-bit flag mask at −20704, a halfword timer at −20860, text cursor halfwords
 * and a linked list of nodes whose head address is at −20832. Most paths finish at L47, which
 * restores the 72-byte frame built on entry, while the handlers from L48 on act on the entity
 * addressed by S0 and step it by testing bits of the same flag mask.
 */
namespace Recompiled
{
    using global::ZalriVel.Runtime.Context;
    using global::ZalriVel.Runtime.Memory;
    using global::ZalriVel.Runtime.Dispatch;
    using global::ZalriVel.Runtime;
    using System.Runtime.CompilerServices;

    public static partial class SoTN_mar
    {
        /// <summary>
        /// The caller passes the entity address in A0. Writes to +44 and +46 made in one call
        /// decide which branch the next call takes, so a handler that ends the frame without
        /// touching them runs again on the following call.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void MAR_EntityCutscene_Impl(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            // The prologue reserves a 72-byte frame and saves RA and S0–S5 at SP+40..SP+64 for L47
            // to restore. The handlers keep pointers in S0–S5 across calls to other routines, and
            // RA is loaded with a resume address before each of those calls.
            c.SP = c.SP - 72u;
            mem.WriteU32(c.SP + 48u, c.S2);
            c.S2 = c.A0;
            mem.WriteU32(c.SP + 64u, c.RA);
            mem.WriteU32(c.SP + 60u, c.S5);
            // S5 points at an 8-byte scratch area at SP+32, which the character path at L31 fills
            // as the source rectangle for MoveImage.
            c.S5 = c.SP + 32u;
            mem.WriteU32(c.SP + 56u, c.S4);
            mem.WriteU32(c.SP + 52u, c.S3);
            mem.WriteU32(c.SP + 44u, c.S1);
            mem.WriteU32(c.SP + 40u, c.S0);
            // With a nonzero step the exit checks below run before dispatch; at step 0 they are
            // skipped.
            c.V0 = mem.ReadU16(c.S2 + 44u);
            if (c.V0 != 0u)
            {
                // The checks only go further when the word at 0x801A0000 − 20692 is nonzero and
                // the word at −20880 is zero. L36 sets −20692 to 1, and L1 and L28 clear both
                // words.
                c.V0 = 0x801A0000u;
                c.V0 = mem.ReadU32(c.V0 - 20692u);
                if (c.V0 != 0u)
                {
                    c.V0 = 0x801A0000u;
                    c.V0 = mem.ReadU32(c.V0 - 20880u);
                    if (c.V0 == 0u)
                    {
                        // If bit 128 of the word at 0x80040000 − 13564 is clear and the word at
                        // 0x80040000 − 16928 is zero, the exit test is skipped and control goes to
                        // L0. L45 sets that bit 128.
                        c.V0 = 0x80040000u;
                        c.V0 = mem.ReadU32(c.V0 - 13564u);
                        c.V0 = c.V0 & 128u;
                        if (c.V0 == 0u)
                        {
                            c.V0 = 0x80040000u;
                            c.V0 = mem.ReadU32(c.V0 - 16928u);
                            if (c.V0 == 0u)
                            {
                                goto L0;
                            }
                        }
                        // Otherwise bit 2048 of the halfword at 0x80090000 + 29844 decides, and a
                        // clear bit means no exit on this call.
                        c.V0 = 0x80090000u;
                        c.V0 = mem.ReadU16(c.V0 + 29844u);
                        c.V0 = c.V0 & 2048u;
                        if (c.V0 == 0u)
                        {
                            c.V0 = 1u;
                        }
                        else
                        {
                            // A set bit forces an exit. The word at −20880 becomes 1 before any
                            // call, so later handlers take their skip branches, and S1 holds
                            // 0xFFFFFFFF as the marker that the slot words below are compared
                            // against.
                            c.V0 = 1u;
                            c.S0 = 0x80040000u;
                            c.S0 = c.S0 - 14412u;
                            // The routine whose address is stored at 0x80040000 − 14412 is called
                            // with A0 set to the entity word at +100. L1 fills +100 from the word
                            // at −20820.
                            c.A0 = mem.ReadU32(c.S2 + 100u);
                            c.V1 = mem.ReadU32(c.S0);
                            c.At = 0x801A0000u;
                            mem.WriteU32(c.At - 20880u, c.V0);
                            c.S1 = 4294967295u;
                            c.RA = 0x8018B910u;
                            Dispatcher.Call(c, m, c.V1);
                            // XOR flips bit 0x800000 of the entity flags at +52, so if L1 set that
                            // bit with OR, this clears it.
                            c.V0 = mem.ReadU32(c.S2 + 52u);
                            c.V1 = 8388608u;
                            c.V0 = c.V0 ^ c.V1;
                            mem.WriteU32(c.S2 + 52u, c.V0);
                            // Each of the words at −20824 and −20828 is passed to the same routine
                            // at −14412 unless it holds 0xFFFFFFFF. L11, and sub-step 1 of L35,
                            // store 0xFFFFFFFF after their own such call, so a slot is not passed
                            // twice.
                            c.A0 = 0x801A0000u;
                            c.A0 = mem.ReadU32(c.A0 - 20824u);
                            if (c.A0 != c.S1)
                            {
                                c.V0 = mem.ReadU32(c.S0);
                                c.RA = 0x8018B944u;
                                Dispatcher.Call(c, m, c.V0);
                            }
                            c.A0 = 0x801A0000u;
                            c.A0 = mem.ReadU32(c.A0 - 20828u);
                            if (c.A0 != c.S1)
                            {
                                c.V0 = mem.ReadU32(c.S0);
                                c.RA = 0x8018B968u;
                                Dispatcher.Call(c, m, c.V0);
                            }
                            // The routine at 0x80040000 − 14372 is called with A0 = 10, and L27
                            // calls the same routine with a value built from script bytes.
                            c.V0 = 0x80040000u;
                            c.V0 = mem.ReadU32(c.V0 - 14372u);
                            c.A0 = 10u;
                            c.RA = 0x8018B97Cu;
                            Dispatcher.Call(c, m, c.V0);
                            // Step 1 and sub-step 0 are written after the calls, so the dispatch
                            // below already sees step 1 in this same call.
                            c.V0 = 1u;
                            mem.WriteU16(c.S2 + 44u, (ushort)c.V0);
                            mem.WriteU16(c.S2 + 46u, (ushort)0u);
                        }
                    }
                }
            // Every path through the checks ends here. CutsceneRun_mar runs only while the step is
            // nonzero and the halfword at −20816 is nonzero, and opcode L25 clears that halfword.
            L0:
                c.V0 = mem.ReadU16(c.S2 + 44u);
                if (c.V0 != 0u)
                {
                    c.V0 = 0x801A0000u;
                    c.V0 = mem.ReadU16(c.V0 - 20816u);
                    if (c.V0 != 0u)
                    {
                        c.RA = 0x8018B9B4u;
                        CutsceneRun_mar(c, m);
                    }
                }
            }
            // Steps 0 to 7 are dispatched. A step of 8 or more takes the empty branch and leaves
            // through L47 without doing anything more.
            c.V1 = mem.ReadU16(c.S2 + 44u);
            c.V0 = (uint)((c.V1 < 8u) ? 1 : 0);
            if (c.V0 == 0u)
            {
                c.V0 = c.V1 << 2;
            }
            else
            {
                // Table entries are 4 bytes wide, so step 3 reads the word at 0x80190000 − 22036 +
                // 12.
                c.V0 = c.V1 << 2;
                c.At = 0x80190000u;
                c.At = c.At + c.V0;
                c.V0 = mem.ReadU32(c.At - 22036u);
                uint jumpTarget = c.V0;
                // The loaded word is compared with the code addresses that have a label here, and
                // a match continues at that label.
                if (jumpTarget == 0x8018B9E0u) { goto L1; }
                if (jumpTarget == 0x8018BA60u) { goto L2; }
                if (jumpTarget == 0x8018BA74u) { goto L3; }
                if (jumpTarget == 0x8018BAD8u) { goto L4; }
                if (jumpTarget == 0x8018BAE4u) { goto L5; }
                if (jumpTarget == 0x8018BB90u) { goto L6; }
                if (jumpTarget == 0x8018BBBCu) { goto L7; }
                if (jumpTarget == 0x8018BBECu) { goto L8; }
                if (jumpTarget == 0x8018BC2Cu) { goto L9; }
                if (jumpTarget == 0x8018BD64u) { goto L11; }
                if (jumpTarget == 0x8018BDDCu) { goto L12; }
                if (jumpTarget == 0x8018BE70u) { goto L13; }
                if (jumpTarget == 0x8018BE98u) { goto L14; }
                if (jumpTarget == 0x8018BEC0u) { goto L16; }
                if (jumpTarget == 0x8018BEF8u) { goto L17; }
                if (jumpTarget == 0x8018BF40u) { goto L19; }
                if (jumpTarget == 0x8018BF9Cu) { goto L20; }
                if (jumpTarget == 0x8018C000u) { goto L21; }
                if (jumpTarget == 0x8018C060u) { goto L23; }
                if (jumpTarget == 0x8018C0ACu) { goto L24; }
                if (jumpTarget == 0x8018C0E0u) { goto L25; }
                if (jumpTarget == 0x8018C0F0u) { goto L26; }
                if (jumpTarget == 0x8018C1B0u) { goto L27; }
                if (jumpTarget == 0x8018C1ECu) { goto L28; }
                if (jumpTarget == 0x8018C20Cu) { goto L29; }
                if (jumpTarget == 0x8018C248u) { goto L30; }
                if (jumpTarget == 0x8018C354u) { goto L32; }
                if (jumpTarget == 0x8018C388u) { goto L33; }
                if (jumpTarget == 0x8018C44Cu) { goto L34; }
                if (jumpTarget == 0x8018C4E4u) { goto L35; }
                if (jumpTarget == 0x8018C7CCu) { goto L41; }
                if (jumpTarget == 0x8018C8A4u) { goto L45; }
                if (jumpTarget == 0x8018C8E4u) { goto L47; }
                if (jumpTarget == 0x8018CAF8u) { goto L48; }
                if (jumpTarget == 0x8018CB2Cu) { goto L49; }
                if (jumpTarget == 0x8018CB50u) { goto L50; }
                if (jumpTarget == 0x8018CB78u) { goto L51; }
                if (jumpTarget == 0x8018CBB0u) { goto L52; }
                if (jumpTarget == 0x8018CBE8u) { goto L53; }
                if (jumpTarget == 0x8018CC20u) { goto L54; }
                if (jumpTarget == 0x8018CC38u) { goto L55; }
                if (jumpTarget == 0x8018CC68u) { goto L58; }
                if (jumpTarget == 0x8018CCA0u) { goto L59; }
                if (jumpTarget == 0x8018CCD8u) { goto L60; }
                if (jumpTarget == 0x8018CD10u) { goto L61; }
                if (jumpTarget == 0x8018CD48u) { goto L62; }
                if (jumpTarget == 0x8018CD78u) { goto L63; }
                if (jumpTarget == 0x8018CE2Cu) { goto L65; }
                if (jumpTarget == 0x8018CE88u) { goto L66; }
                // A word that matches no label is run through Dispatcher.Call, and the method
                // returns straight after it.
                Dispatcher.Call(c, m, c.V0);
                return;
            // A nonzero word at 0x80040000 − 13920 destroys the entity at once through L46.
            L1:
                c.V0 = 0x80040000u;
                c.V0 = mem.ReadU32(c.V0 - 13920u);
                if (c.V0 != 0u)
                {
                    c.A0 = c.S2;
                    goto L46;
                }
                // The copy of the entity made first is replaced by the script address 0x80180000 +
                // 5156 before SetCutsceneScript_mar runs. A zero low byte in its result leaves the
                // step unchanged, so the next call tries again.
                c.A0 = c.S2;
                c.A0 = 0x80180000u;
                c.A0 = c.A0 + 5156u;
                c.RA = 0x8018BA04u;
                SetCutsceneScript_mar(c, m);
                c.V0 = c.V0 & 255u;
                if (c.V0 == 0u)
                {
                    c.A0 = 8388608u;
                    goto L47;
                }
                // On success the shared state is reset. The flag mask at −20704 and the words at
                // −20692 and −20880 are zeroed, the word at 0x80040000 − 14588 is set to 1 (L45
                // clears it), and bits 0x800000 and 0x2000 are ORed into the entity flags at +52.
                c.A0 = 8388608u;
                c.A0 = c.A0 | 8192u;
                c.V0 = mem.ReadU32(c.S2 + 52u);
                c.V1 = 1u;
                c.At = 0x801A0000u;
                mem.WriteU32(c.At - 20704u, 0u);
                c.At = 0x801A0000u;
                mem.WriteU32(c.At - 20692u, 0u);
                c.At = 0x801A0000u;
                mem.WriteU32(c.At - 20880u, 0u);
                c.At = 0x80040000u;
                mem.WriteU32(c.At - 14588u, c.V1);
                c.V0 = c.V0 | c.A0;
                mem.WriteU32(c.S2 + 52u, c.V0);
                // The step advances by one, and the entity word at +100 takes the word at −20820;
                // the exit checks later pass +100 to the routine at −14412.
                c.V0 = mem.ReadU16(c.S2 + 44u);
                c.V1 = 0x801A0000u;
                c.V1 = mem.ReadU32(c.V1 - 20820u);
                c.V0 = c.V0 + 1u;
                mem.WriteU16(c.S2 + 44u, (ushort)c.V0);
                mem.WriteU32(c.S2 + 100u, c.V1);
                goto L47;
            // The interpreter registers are loaded once. S4 = −20854 is the wait counter byte, S1
            // = S4 − 22 = −20876 is the script pointer word, S0 = S4 − 12 = −20866 is the x cursor
            // halfword, and S3 = S4 − 18 = −20872. Opcodes reach nearby globals relative to these:
            // for example, S1 + 22 is the wait counter itself and S1 + 44 is the list head word at
            // −20832.
            L2:
                c.S4 = 0x801A0000u;
                c.S4 = c.S4 - 20854u;
                c.S1 = c.S4 - 22u;
                c.S0 = c.S4 - 12u;
                c.S3 = c.S4 - 18u;
            // This is the top of the interpreter loop. Each opcode either jumps back here to read
            // the next byte within the same call, or leaves through L47 and ends the frame.
            L3:
                Interrupts.Poll(c, m);
                // A nonzero wait counter pauses the script for this call by decrementing the
                // counter at L43. The pause is skipped while the word at −20880 is nonzero, and
                // reading then continues.
                c.V0 = mem.ReadU8(c.S4);
                if (c.V0 != 0u)
                {
                    c.V0 = 0x801A0000u;
                    c.V0 = mem.ReadU32(c.V0 - 20880u);
                    if (c.V0 == 0u)
                    {
                        goto L43;
                    }
                }
                // The byte at the script pointer is fetched and the pointer is advanced by one. V1
                // keeps the address of that byte for L31, and A0 holds its value as the opcode.
                c.V1 = mem.ReadU32(c.S1);
                c.V0 = c.V1 + 1u;
                mem.WriteU32(c.S1, c.V0);
                c.A1 = mem.ReadU8(c.V1);
                c.A0 = c.A1 & 65535u;
                // Values of 25 and above are not opcodes and go to L31 as character codes; values
                // 0 to 24 index the second table.
                c.V0 = (uint)((c.A0 < 25u) ? 1 : 0);
                if (c.V0 == 0u)
                {
                    c.V0 = c.A0 << 2;
                    goto L31;
                }
                // Entries are again 4 bytes wide, so opcode 6 reads the word at 0x80190000 − 22004
                // + 24.
                c.V0 = c.A0 << 2;
                c.At = 0x80190000u;
                c.At = c.At + c.V0;
                c.V0 = mem.ReadU32(c.At - 22004u);
                jumpTarget = c.V0;
                if (jumpTarget == 0x8018BA74u) { goto L3; }
                if (jumpTarget == 0x8018BAD8u) { goto L4; }
                if (jumpTarget == 0x8018BAE4u) { goto L5; }
                if (jumpTarget == 0x8018BB90u) { goto L6; }
                if (jumpTarget == 0x8018BBBCu) { goto L7; }
                if (jumpTarget == 0x8018BBECu) { goto L8; }
                if (jumpTarget == 0x8018BC2Cu) { goto L9; }
                if (jumpTarget == 0x8018BD64u) { goto L11; }
                if (jumpTarget == 0x8018BDDCu) { goto L12; }
                if (jumpTarget == 0x8018BE70u) { goto L13; }
                if (jumpTarget == 0x8018BE98u) { goto L14; }
                if (jumpTarget == 0x8018BEC0u) { goto L16; }
                if (jumpTarget == 0x8018BEF8u) { goto L17; }
                if (jumpTarget == 0x8018BF40u) { goto L19; }
                if (jumpTarget == 0x8018BF9Cu) { goto L20; }
                if (jumpTarget == 0x8018C000u) { goto L21; }
                if (jumpTarget == 0x8018C060u) { goto L23; }
                if (jumpTarget == 0x8018C0ACu) { goto L24; }
                if (jumpTarget == 0x8018C0E0u) { goto L25; }
                if (jumpTarget == 0x8018C0F0u) { goto L26; }
                if (jumpTarget == 0x8018C1B0u) { goto L27; }
                if (jumpTarget == 0x8018C1ECu) { goto L28; }
                if (jumpTarget == 0x8018C20Cu) { goto L29; }
                if (jumpTarget == 0x8018C248u) { goto L30; }
                if (jumpTarget == 0x8018C8E4u) { goto L47; }
                if (jumpTarget == 0x8018CAF8u) { goto L48; }
                if (jumpTarget == 0x8018CB2Cu) { goto L49; }
                if (jumpTarget == 0x8018CB50u) { goto L50; }
                if (jumpTarget == 0x8018CB78u) { goto L51; }
                if (jumpTarget == 0x8018CBB0u) { goto L52; }
                if (jumpTarget == 0x8018CBE8u) { goto L53; }
                if (jumpTarget == 0x8018CC20u) { goto L54; }
                if (jumpTarget == 0x8018CC38u) { goto L55; }
                if (jumpTarget == 0x8018CC68u) { goto L58; }
                if (jumpTarget == 0x8018CCA0u) { goto L59; }
                if (jumpTarget == 0x8018CCD8u) { goto L60; }
                if (jumpTarget == 0x8018CD10u) { goto L61; }
                if (jumpTarget == 0x8018CD48u) { goto L62; }
                if (jumpTarget == 0x8018CD78u) { goto L63; }
                if (jumpTarget == 0x8018CE2Cu) { goto L65; }
                if (jumpTarget == 0x8018CE88u) { goto L66; }
                // An opcode entry that matches no label is run through Dispatcher.Call, and the
                // method returns straight after it.
                Dispatcher.Call(c, m, c.V0);
                return;
            // Sets the step to 7 and ends the frame; the script pointer already sits past this
            // opcode.
            L4:
                c.V0 = 7u;
                mem.WriteU16(c.S2 + 44u, (ushort)c.V0);
                goto L47;
            // Starts a new text line unless −20880 is nonzero. Offsets are relative to S0 =
            // −20866: +2 holds the x restart value, −4 a halfword raised by 12 per line, +4 the
            // line index, +6 the timer at −20860, and +8 a flags halfword whose bit 0 suppresses
            // the raise by 12.
            L5:
                c.V0 = 0x801A0000u;
                c.V0 = mem.ReadU32(c.V0 - 20880u);
                if (c.V0 != 0u)
                {
                    goto L3;
                }
                c.V0 = mem.ReadU16(c.S0 + 8u);
                c.V1 = mem.ReadU16(c.S0 + 2u);
                c.V0 = c.V0 & 1u;
                if (c.V0 != 0u)
                {
                    mem.WriteU16(c.S0, (ushort)c.V1);
                }
                else
                {
                    mem.WriteU16(c.S0, (ushort)c.V1);
                    c.V0 = mem.ReadU16(c.S0 - 4u);
                    c.V0 = c.V0 + 12u;
                    mem.WriteU16(c.S0 - 4u, (ushort)c.V0);
                }
                // The line index is incremented and read back as a signed 16-bit value, and
                // reaching 5 wraps it to 0. For example, 4 becomes 5 and is reset to 0.
                c.V0 = mem.ReadU16(c.S0 + 4u);
                c.V0 = c.V0 + 1u;
                mem.WriteU16(c.S0 + 4u, (ushort)c.V0);
                c.V0 = c.V0 << 16;
                c.V0 = (uint)(((int)c.V0) >> 16);
                c.V0 = (uint)(((int)c.V0 < 5) ? 1 : 0);
                if (c.V0 == 0u)
                {
                    mem.WriteU16(c.S0 + 4u, (ushort)0u);
                }
                c.RA = 0x8018BB4Cu;
                CutsceneUnk4_mar(c, m);
                // While bit 0 of the flags halfword is clear and fewer than 4 lines are in use,
                // interpretation continues. On reaching 4 the bit is set. Once the bit is set,
                // whether now or earlier, the timer and the entity sub-step are cleared and the
                // step advances, ending the frame.
                c.V1 = mem.ReadU16(c.S0 + 8u);
                c.V0 = c.V1 & 1u;
                if (c.V0 == 0u)
                {
                    c.V0 = (uint)(short)mem.ReadU16(c.S0 + 4u);
                    c.V0 = (uint)(((int)c.V0 < 4) ? 1 : 0);
                    if (c.V0 != 0u)
                    {
                        c.V0 = c.V1 | 1u;
                        goto L3;
                    }
                    c.V0 = c.V1 | 1u;
                    mem.WriteU16(c.S0 + 8u, (ushort)c.V0);
                }
                mem.WriteU16(c.S0 + 6u, (ushort)0u);
                c.V0 = mem.ReadU16(c.S2 + 44u);
                mem.WriteU16(c.S2 + 46u, (ushort)0u);
                c.V0 = c.V0 + 1u;
                mem.WriteU16(c.S2 + 44u, (ushort)c.V0);
                goto L47;
            // Reads the next script byte into −20853, the byte just after the wait counter. L31
            // copies it into the wait counter after each drawn character, so this value sets the
            // delay per character.
            L6:
                c.V0 = 0x801A0000u;
                c.V0 = mem.ReadU32(c.V0 - 20876u);
                c.V1 = c.V0 + 1u;
                c.At = 0x801A0000u;
                mem.WriteU32(c.At - 20876u, c.V1);
                c.V0 = mem.ReadU8(c.V0);
                c.At = 0x801A0000u;
                mem.WriteU8(c.At - 20853u, (byte)c.V0);
                goto L3;
            // Reads the next script byte into the wait counter. With −20880 zero the frame ends
            // here, so the delay starts counting on the next call; with it nonzero, reading goes
            // on.
            L7:
                c.V1 = mem.ReadU32(c.S4 - 22u);
                c.V0 = c.V1 + 1u;
                mem.WriteU32(c.S4 - 22u, c.V0);
                c.V0 = mem.ReadU8(c.V1);
                c.V1 = 0x801A0000u;
                c.V1 = mem.ReadU32(c.V1 - 20880u);
                if (c.V1 != 0u)
                {
                    mem.WriteU8(c.S4, (byte)c.V0);
                    goto L3;
                }
                mem.WriteU8(c.S4, (byte)c.V0);
                goto L47;
            // Writes 8 to the halfword at +50 of five nodes, starting at the node address in
            // −20852 and following the first word of each node. S0 counts from 1 to 5, and the
            // write comes before the S0 < 5 test that ends the loop, so five nodes are written and
            // S0 finishes at 6. The opcode then ends the frame; while −20880 is nonzero it is
            // skipped.
            L8:
                c.V0 = 0x801A0000u;
                c.V0 = mem.ReadU32(c.V0 - 20880u);
                if (c.V0 != 0u)
                {
                    c.V1 = 8u;
                    goto L3;
                }
                c.V1 = 8u;
                c.S1 = 0x801A0000u;
                c.S1 = mem.ReadU32(c.S1 - 20852u);
                c.S0 = 0u;
                c.S0 = c.S0 + 1u;
                while (true)
                {
                    Interrupts.Poll(c, m);
                    c.V0 = (uint)(((int)c.S0 < 5) ? 1 : 0);
                    mem.WriteU16(c.S1 + 50u, (ushort)c.V1);
                    c.S1 = mem.ReadU32(c.S1);
                    if (c.V0 == 0u)
                    {
                        break;
                    }
                    c.S0 = c.S0 + 1u;
                }
                c.S0 = c.S0 + 1u;
                goto L47;
            // Reads an index byte into S0 and a flags byte into T2, and sets up the node whose
            // address is stored at −20832. While −20880 is nonzero, L15 steps over both operand
            // bytes instead.
            L9:
                c.V0 = 0x801A0000u;
                c.V0 = mem.ReadU32(c.V0 - 20880u);
                if (c.V0 != 0u)
                {
                    goto L15;
                }
                c.V1 = mem.ReadU32(c.S1);
                c.V0 = c.V1 + 1u;
                mem.WriteU32(c.S1, c.V0);
                c.S0 = mem.ReadU8(c.V1);
                c.V0 = c.V1 + 2u;
                mem.WriteU32(c.S1, c.V0);
                c.T2 = mem.ReadU8(c.V1 + 1u);
                c.S1 = mem.ReadU32(c.S1 + 44u);
                // Bit 0 of the flags byte picks one byte from each of the 2-entry tables at
                // 0x80180000 + 1492 and + 1496, giving the base values A0 and A1. The index picks
                // a halfword from the table at + 1500, which is written to +14.
                c.V0 = c.T2 & 1u;
                c.V1 = c.S0 << 1;
                c.At = 0x80180000u;
                c.At = c.At + c.V0;
                c.A0 = mem.ReadU8(c.At + 1492u);
                c.At = 0x80180000u;
                c.At = c.At + c.V0;
                c.A1 = mem.ReadU8(c.At + 1496u);
                c.At = 0x80180000u;
                c.At = c.At + c.V1;
                c.V1 = mem.ReadU16(c.At + 1500u);
                // When bit 7 of the flags byte is set, the +47 offset moves from the +48/+24 pair
                // to the +36/+12 pair, swapping the two columns. Otherwise +36/+12 get the base
                // value and +48/+24 get base + 47.
                c.V0 = 144u;
                mem.WriteU16(c.S1 + 26u, (ushort)c.V0);
                c.V0 = c.T2 & 128u;
                if (c.V0 == 0u)
                {
                    mem.WriteU16(c.S1 + 14u, (ushort)c.V1);
                }
                else
                {
                    mem.WriteU16(c.S1 + 14u, (ushort)c.V1);
                    c.V1 = c.A0;
                    c.V0 = c.V1 + 47u;
                    goto L10;
                }
                c.V0 = c.A0;
                c.V1 = c.V0 + 47u;
            L10:
                mem.WriteU8(c.S1 + 36u, (byte)c.V0);
                mem.WriteU8(c.S1 + 12u, (byte)c.V0);
                mem.WriteU8(c.S1 + 48u, (byte)c.V1);
                mem.WriteU8(c.S1 + 24u, (byte)c.V1);
                // The second base value goes to +25 and +13, and base + 72 goes to +49 and +37.
                c.V0 = c.A1;
                c.V1 = c.V0 + 72u;
                mem.WriteU8(c.S1 + 25u, (byte)c.V0);
                mem.WriteU8(c.S1 + 13u, (byte)c.V0);
                mem.WriteU8(c.S1 + 49u, (byte)c.V1);
                mem.WriteU8(c.S1 + 37u, (byte)c.V1);
                // All four x halfwords (+8, +20, +32, +44) get the value at −20872 minus 30, and
                // all four y halfwords (+10, +22, +34, +46) get the value at −20868 plus 36. The
                // node therefore starts collapsed to a single point, which L33 spreads out.
                c.V0 = mem.ReadU16(c.S3);
                c.V0 = c.V0 - 30u;
                mem.WriteU16(c.S1 + 44u, (ushort)c.V0);
                mem.WriteU16(c.S1 + 32u, (ushort)c.V0);
                mem.WriteU16(c.S1 + 20u, (ushort)c.V0);
                mem.WriteU16(c.S1 + 8u, (ushort)c.V0);
                c.V0 = mem.ReadU16(c.S3 + 4u);
                c.V0 = c.V0 + 36u;
                mem.WriteU16(c.S1 + 46u, (ushort)c.V0);
                mem.WriteU16(c.S1 + 34u, (ushort)c.V0);
                mem.WriteU16(c.S1 + 22u, (ushort)c.V0);
                mem.WriteU16(c.S1 + 10u, (ushort)c.V0);
                // A halfword from the table at 0x80180000 + 1512, indexed by the index byte, is
                // stored at −20856.
                c.V0 = c.S0 << 1;
                c.At = 0x80180000u;
                c.At = c.At + c.V0;
                c.V0 = mem.ReadU16(c.At + 1512u);
                mem.WriteU16(c.S3 + 16u, (ushort)c.V0);
                c.RA = 0x8018BD30u;
                CutsceneUnk1_mar(c, m);
                c.RA = 0x8018BD38u;
                CutsceneUnk4_mar(c, m);
                // DrawCutsceneActorName_mar gets the index in A0 and the entity in A1, after +38
                // is set to 510 and +50 is cleared.
                c.A0 = c.S0 & 65535u;
                c.A1 = c.S2;
                c.V0 = 510u;
                mem.WriteU16(c.S1 + 38u, (ushort)c.V0);
                mem.WriteU16(c.S1 + 50u, (ushort)0u);
                c.RA = 0x8018BD50u;
                DrawCutsceneActorName_mar(c, m);
                // L33 spreads the node by 8 in x and 12 in y for each tick of the timer at −20860.
                // A timer of 6 therefore gives 48 by 72, matching the 47 and 72 offsets written
                // above.
                c.V0 = 6u;
                mem.WriteU16(c.S3 + 12u, (ushort)c.V0);
                c.V0 = 3u;
                mem.WriteU16(c.S2 + 44u, (ushort)c.V0);
                goto L47;
            // Does the same five-node write as L8. It then releases the slot in −20824 by passing
            // it to the routine at 0x80040000 − 14412 and storing 0xFFFFFFFF there, sets the timer
            // to 6 and sets the step to 4.
            L11:
                c.V0 = 0x801A0000u;
                c.V0 = mem.ReadU32(c.V0 - 20880u);
                if (c.V0 != 0u)
                {
                    c.V1 = 8u;
                    goto L3;
                }
                c.V1 = 8u;
                c.S1 = 0x801A0000u;
                c.S1 = mem.ReadU32(c.S1 - 20852u);
                c.S0 = 0u;
                c.S0 = c.S0 + 1u;
                while (true)
                {
                    Interrupts.Poll(c, m);
                    c.V0 = (uint)(((int)c.S0 < 5) ? 1 : 0);
                    mem.WriteU16(c.S1 + 50u, (ushort)c.V1);
                    c.S1 = mem.ReadU32(c.S1);
                    if (c.V0 == 0u)
                    {
                        break;
                    }
                    c.S0 = c.S0 + 1u;
                }
                c.S0 = c.S0 + 1u;
                c.S0 = 0x801A0000u;
                c.S0 = c.S0 - 20824u;
                c.A0 = mem.ReadU32(c.S0);
                c.V0 = 0x80040000u;
                c.V0 = mem.ReadU32(c.V0 - 14412u);
                c.RA = 0x8018BDBCu;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = 4294967295u;
                mem.WriteU32(c.S0, c.V0);
                c.V0 = 6u;
                c.At = 0x801A0000u;
                mem.WriteU16(c.At - 20860u, (ushort)c.V0);
                c.V0 = 4u;
                mem.WriteU16(c.S2 + 44u, (ushort)c.V0);
                goto L47;
            // Reads two bytes through S3 − 4, the script pointer: the first goes to −20872 and the
            // second to −20868. The first node after the list head gets the second value as y at
            // +10 and +22, and that value plus 72 at +34 and +46. The node after that gets y − 1
            // at +10 and the byte 246 at +12. The timer becomes 24, the step 5 and the sub-step 0.
            L12:
                c.V0 = 0x801A0000u;
                c.V0 = mem.ReadU32(c.V0 - 20880u);
                if (c.V0 != 0u)
                {
                    goto L15;
                }
                c.V1 = mem.ReadU32(c.S3 - 4u);
                c.S1 = mem.ReadU32(c.S3 + 40u);
                c.V0 = c.V1 + 1u;
                mem.WriteU32(c.S3 - 4u, c.V0);
                c.A0 = mem.ReadU8(c.V1);
                c.V0 = c.V1 + 2u;
                mem.WriteU32(c.S3 - 4u, c.V0);
                mem.WriteU16(c.S3, (ushort)c.A0);
                c.V0 = mem.ReadU8(c.V1 + 1u);
                mem.WriteU16(c.S3 + 4u, (ushort)c.V0);
                c.S1 = mem.ReadU32(c.S1);
                mem.WriteU16(c.S1 + 22u, (ushort)c.V0);
                mem.WriteU16(c.S1 + 10u, (ushort)c.V0);
                c.V0 = mem.ReadU16(c.S3 + 4u);
                c.V0 = c.V0 + 72u;
                mem.WriteU16(c.S1 + 46u, (ushort)c.V0);
                mem.WriteU16(c.S1 + 34u, (ushort)c.V0);
                c.V0 = mem.ReadU16(c.S3 + 4u);
                c.S1 = mem.ReadU32(c.S1);
                c.V0 = c.V0 - 1u;
                mem.WriteU16(c.S1 + 10u, (ushort)c.V0);
                c.V0 = 246u;
                mem.WriteU8(c.S1 + 12u, (byte)c.V0);
                c.V0 = 24u;
                mem.WriteU16(c.S3 + 12u, (ushort)c.V0);
                c.V0 = 5u;
                mem.WriteU16(c.S2 + 44u, (ushort)c.V0);
                mem.WriteU16(c.S2 + 46u, (ushort)0u);
                goto L47;
            // Sets the timer at −20860 to 24 and the step to 6, ending the frame; the opcode is
            // skipped while −20880 is nonzero.
            L13:
                c.V0 = 0x801A0000u;
                c.V0 = mem.ReadU32(c.V0 - 20880u);
                if (c.V0 != 0u)
                {
                    c.V0 = 24u;
                    goto L3;
                }
                c.V0 = 24u;
                c.At = 0x801A0000u;
                mem.WriteU16(c.At - 20860u, (ushort)c.V0);
                c.V0 = 6u;
                mem.WriteU16(c.S2 + 44u, (ushort)c.V0);
                goto L47;
            // With −20880 zero this opcode runs as L27. Otherwise it falls into L15, which
            // advances the script pointer by 2 to step over two operand bytes without acting on
            // them.
            L14:
                c.V0 = 0x801A0000u;
                c.V0 = mem.ReadU32(c.V0 - 20880u);
                if (c.V0 == 0u)
                {
                    goto L27;
                }
            L15:
                c.V0 = mem.ReadU32(c.S1);
                c.V0 = c.V0 + 2u;
                mem.WriteU32(c.S1, c.V0);
                goto L3;
            // Calls the routine at 0x80040000 − 14344 and continues only on a nonzero result. A
            // zero result goes to L18, which moves the script pointer back onto this opcode so the
            // same test runs on the next call.
            L16:
                c.V0 = 0x801A0000u;
                c.V0 = mem.ReadU32(c.V0 - 20880u);
                if (c.V0 != 0u)
                {
                    goto L3;
                }
                c.V0 = 0x80040000u;
                c.V0 = mem.ReadU32(c.V0 - 14344u);
                c.RA = 0x8018BEE8u;
                Dispatcher.Call(c, m, c.V0);
                if (c.V0 != 0u)
                {
                    goto L3;
                }
                goto L18;
            // Does the same wait as L16 with the test reversed: a result of 1 rewinds and ends the
            // frame, and anything else continues.
            L17:
                c.V0 = 0x801A0000u;
                c.V0 = mem.ReadU32(c.V0 - 20880u);
                if (c.V0 != 0u)
                {
                    goto L3;
                }
                c.V0 = 0x80040000u;
                c.V0 = mem.ReadU32(c.V0 - 14344u);
                c.RA = 0x8018BF20u;
                Dispatcher.Call(c, m, c.V0);
                c.V1 = 1u;
                if (c.V0 != c.V1)
                {
                    goto L3;
                }
            L18:
                c.V0 = mem.ReadU32(c.S1);
                c.V0 = c.V0 - 1u;
                mem.WriteU32(c.S1, c.V0);
                goto L47;
            // Reads four bytes and joins them with a 4-bit shift between each, so bytes 1, 2, 3, 4
            // give ((1·16 + 2)·16 + 3)·16 + 4 = 0x1234. A byte above 15 adds into the bits of the
            // byte before it. The result goes to SetCutsceneEnd_mar in A0.
            L19:
                c.V1 = mem.ReadU32(c.S1);
                c.V0 = c.V1 + 1u;
                mem.WriteU32(c.S1, c.V0);
                c.T1 = mem.ReadU8(c.V1);
                c.V0 = c.V1 + 2u;
                mem.WriteU32(c.S1, c.V0);
                c.A1 = mem.ReadU8(c.V1 + 1u);
                c.V0 = c.V1 + 3u;
                mem.WriteU32(c.S1, c.V0);
                c.A0 = mem.ReadU8(c.V1 + 2u);
                c.V0 = c.V1 + 4u;
                mem.WriteU32(c.S1, c.V0);
                c.T1 = c.T1 << 4;
                c.T1 = c.T1 | c.A1;
                c.T1 = c.T1 << 4;
                c.T1 = c.T1 | c.A0;
                c.A0 = mem.ReadU8(c.V1 + 3u);
                c.T1 = c.T1 << 4;
                c.A0 = c.T1 | c.A0;
                c.RA = 0x8018BF94u;
                SetCutsceneEnd_mar(c, m);
                goto L3;
            // Performs an indexed jump. Four bytes form an address as in L19, the halfword stored
            // there times 4 is added to the address just past those bytes, and L22 reads the jump
            // target from that entry. For a halfword of 2, the target comes from the third 4-byte
            // entry after the operand.
            L20:
                c.V1 = mem.ReadU32(c.S1);
                c.V0 = c.V1 + 1u;
                mem.WriteU32(c.S1, c.V0);
                c.T1 = mem.ReadU8(c.V1);
                c.V0 = c.V1 + 2u;
                mem.WriteU32(c.S1, c.V0);
                c.A0 = mem.ReadU8(c.V1 + 1u);
                c.V0 = c.V1 + 3u;
                mem.WriteU32(c.S1, c.V0);
                c.V0 = mem.ReadU8(c.V1 + 2u);
                c.A1 = c.V1 + 4u;
                mem.WriteU32(c.S1, c.A1);
                c.T1 = c.T1 << 4;
                c.T1 = c.T1 | c.A0;
                c.T1 = c.T1 << 4;
                c.T1 = c.T1 | c.V0;
                c.V0 = mem.ReadU8(c.V1 + 3u);
                c.T1 = c.T1 << 4;
                c.T1 = c.T1 | c.V0;
                c.V1 = mem.ReadU16(c.T1);
                c.V1 = c.V1 << 2;
                c.V1 = c.V1 + c.A1;
                goto L22;
            // Performs a plain jump whose target bytes start at the current script pointer.
            L21:
                c.V1 = mem.ReadU32(c.S1);
            // Reads four bytes starting at V1, with the fourth read through the freshly advanced
            // script pointer, and joins them as in L19. It adds 0x100000 and stores the sum as the
            // new script pointer before continuing.
            L22:
                c.V0 = c.V1 + 1u;
                mem.WriteU32(c.S1, c.V0);
                c.T1 = mem.ReadU8(c.V1);
                c.V0 = c.V1 + 2u;
                mem.WriteU32(c.S1, c.V0);
                c.A0 = mem.ReadU8(c.V1 + 1u);
                c.V0 = c.V1 + 3u;
                mem.WriteU32(c.S1, c.V0);
                c.V0 = mem.ReadU8(c.V1 + 2u);
                c.V1 = 0x801A0000u;
                c.V1 = mem.ReadU32(c.V1 - 20876u);
                c.T1 = c.T1 << 4;
                c.T1 = c.T1 | c.A0;
                c.T1 = c.T1 << 4;
                c.T1 = c.T1 | c.V0;
                c.V0 = mem.ReadU8(c.V1);
                c.T1 = c.T1 << 4;
                c.T1 = c.T1 | c.V0;
                c.V0 = 1048576u;
                c.V0 = c.T1 + c.V0;
                mem.WriteU32(c.S1, c.V0);
                goto L3;
            // Peeks at the next byte n without advancing. If bit n of the flag mask at −20704 is
            // clear, L44 rewinds onto this opcode so the wait repeats on the next call. If the bit
            // is set, it is cleared, the byte is consumed and reading continues. The shift uses
            // only the low 5 bits of n, so n = 33 tests bit 1.
            L23:
                c.V0 = 0x801A0000u;
                c.V0 = mem.ReadU32(c.V0 - 20876u);
                c.A0 = 0x801A0000u;
                c.A0 = mem.ReadU32(c.A0 - 20704u);
                c.V1 = mem.ReadU8(c.V0);
                c.V0 = c.A0 >> ((int)c.V1 & 31);
                c.V0 = c.V0 & 1u;
                if (c.V0 == 0u)
                {
                    c.V0 = 1u;
                    goto L44;
                }
                c.V0 = 1u;
                c.V0 = c.V0 << ((int)c.V1 & 31);
                c.V0 = ~(0u | c.V0);
                c.V1 = mem.ReadU32(c.S1);
                c.V0 = c.V0 & c.A0;
                c.At = 0x801A0000u;
                mem.WriteU32(c.At - 20704u, c.V0);
                c.V1 = c.V1 + 1u;
                mem.WriteU32(c.S1, c.V1);
                goto L3;
            // Reads a byte n and sets bit n of the flag mask. L23, L30 and the handlers from L49
            // on wait on these bits.
            L24:
                c.V1 = mem.ReadU32(c.S1);
                c.A0 = 0x801A0000u;
                c.A0 = mem.ReadU32(c.A0 - 20704u);
                c.V0 = c.V1 + 1u;
                mem.WriteU32(c.S1, c.V0);
                c.V1 = mem.ReadU8(c.V1);
                c.V0 = 1u;
                c.V0 = c.V0 << ((int)c.V1 & 31);
                c.V0 = c.V0 | c.A0;
                c.At = 0x801A0000u;
                mem.WriteU32(c.At - 20704u, c.V0);
                goto L3;
            // Clears the halfword at −20816, which stops the CutsceneRun_mar call made before
            // dispatch.
            L25:
                c.At = 0x801A0000u;
                mem.WriteU16(c.At - 20816u, (ushort)0u);
                goto L3;
            // Reads five operand bytes; while −20880 is nonzero they are skipped by adding 5 to
            // the pointer. The first four form an address as in L19 plus 0x100000, passed in A0,
            // and the fifth indexes the halfword table at 0x80180000 + 1508 to give A3. A1 = 1 and
            // A2 = 0, and the values 256, 48 and 72 go into the argument slots at SP+16, SP+20 and
            // SP+24 before SoTN_main.LoadTPage runs.
            L26:
                c.V0 = 0x801A0000u;
                c.V0 = mem.ReadU32(c.V0 - 20880u);
                if (c.V0 == 0u)
                {
                    c.A1 = 1u;
                }
                else
                {
                    c.A1 = 1u;
                    c.V0 = mem.ReadU32(c.S1);
                    c.V0 = c.V0 + 5u;
                    mem.WriteU32(c.S1, c.V0);
                    goto L3;
                }
                c.V1 = mem.ReadU32(c.S1);
                c.A2 = 0u;
                c.V0 = c.V1 + 1u;
                mem.WriteU32(c.S1, c.V0);
                c.T1 = mem.ReadU8(c.V1);
                c.V0 = c.V1 + 2u;
                mem.WriteU32(c.S1, c.V0);
                c.T0 = mem.ReadU8(c.V1 + 1u);
                c.V0 = c.V1 + 3u;
                mem.WriteU32(c.S1, c.V0);
                c.A3 = mem.ReadU8(c.V1 + 2u);
                c.V0 = c.V1 + 4u;
                mem.WriteU32(c.S1, c.V0);
                c.A0 = mem.ReadU8(c.V1 + 3u);
                c.V0 = c.V1 + 5u;
                mem.WriteU32(c.S1, c.V0);
                c.T2 = mem.ReadU8(c.V1 + 4u);
                c.T1 = c.T1 << 4;
                c.T1 = c.T1 | c.T0;
                c.T1 = c.T1 << 4;
                c.T1 = c.T1 | c.A3;
                c.T1 = c.T1 << 4;
                c.T1 = c.T1 | c.A0;
                c.A0 = 1048576u;
                c.A0 = c.T1 + c.A0;
                c.V0 = c.T2 << 1;
                c.At = 0x80180000u;
                c.At = c.At + c.V0;
                c.A3 = mem.ReadU16(c.At + 1508u);
                c.V0 = 256u;
                mem.WriteU32(c.SP + 16u, c.V0);
                c.V0 = 48u;
                mem.WriteU32(c.SP + 20u, c.V0);
                c.V0 = 72u;
                mem.WriteU32(c.SP + 24u, c.V0);
                c.RA = 0x8018C1A8u;
                SoTN_main.LoadTPage(c, m);
                goto L3;
            // Reads bytes a and b and passes b | (a << 4) to the routine at 0x80040000 − 14372, so
            // a = 1 and b = 5 give 21.
            L27:
                c.V1 = mem.ReadU32(c.S1);
                c.V0 = c.V1 + 1u;
                mem.WriteU32(c.S1, c.V0);
                c.A1 = mem.ReadU8(c.V1);
                c.V0 = c.V1 + 2u;
                mem.WriteU32(c.S1, c.V0);
                c.A0 = mem.ReadU8(c.V1 + 1u);
                c.V0 = 0x80040000u;
                c.V0 = mem.ReadU32(c.V0 - 14372u);
                c.A1 = c.A1 << 4;
                c.A0 = c.A0 | c.A1;
                c.RA = 0x8018C1E4u;
                Dispatcher.Call(c, m, c.V0);
                goto L3;
            // Clears the flag mask and the words at −20880 and −20692, the same reset that L1
            // performs.
            L28:
                c.At = 0x801A0000u;
                mem.WriteU32(c.At - 20704u, 0u);
                c.At = 0x801A0000u;
                mem.WriteU32(c.At - 20880u, 0u);
                c.At = 0x801A0000u;
                mem.WriteU32(c.At - 20692u, 0u);
                goto L3;
            // Reads a byte n and clears bit n of the flag mask.
            L29:
                c.V1 = mem.ReadU32(c.S1);
                c.V0 = c.V1 + 1u;
                mem.WriteU32(c.S1, c.V0);
                c.V1 = mem.ReadU8(c.V1);
                c.V0 = 1u;
                c.V0 = c.V0 << ((int)c.V1 & 31);
                c.V1 = 0x801A0000u;
                c.V1 = mem.ReadU32(c.V1 - 20704u);
                c.V0 = ~(0u | c.V0);
                c.V0 = c.V0 & c.V1;
                c.At = 0x801A0000u;
                mem.WriteU32(c.At - 20704u, c.V0);
                goto L3;
            // Works like L23 but leaves the bit set: a clear bit rewinds and ends the frame, and a
            // set bit consumes n and continues.
            L30:
                c.V0 = 0x801A0000u;
                c.V0 = mem.ReadU32(c.V0 - 20876u);
                c.V1 = mem.ReadU8(c.V0);
                c.V0 = 0x801A0000u;
                c.V0 = mem.ReadU32(c.V0 - 20704u);
                c.V0 = c.V0 >> ((int)c.V1 & 31);
                c.V0 = c.V0 & 1u;
                if (c.V0 == 0u)
                {
                    goto L44;
                }
                c.V0 = mem.ReadU32(c.S1);
                c.V0 = c.V0 + 1u;
                mem.WriteU32(c.S1, c.V0);
                goto L3;
            // Handles character output for codes 25 and above. While −20880 is nonzero, the
            // pointer is set to the character address plus 2 and nothing is drawn. Otherwise the
            // byte at −20853 (set by L6) is copied into the wait counter, so the next character
            // waits that many calls.
            L31:
                c.V0 = 0x801A0000u;
                c.V0 = mem.ReadU32(c.V0 - 20880u);
                if (c.V0 == 0u)
                {
                    c.V0 = c.V1 + 2u;
                }
                else
                {
                    c.V0 = c.V1 + 2u;
                    mem.WriteU32(c.S1, c.V0);
                    goto L3;
                }
                c.V0 = mem.ReadU8(c.S1 + 23u);
                mem.WriteU8(c.S1 + 22u, (byte)c.V0);
                // Code 32 draws nothing and only moves the x cursor at −20866 right by 2.
                c.V0 = 32u;
                if (c.A0 != c.V0)
                {
                    c.A0 = c.S5;
                }
                else
                {
                    c.A0 = c.S5;
                    c.V1 = 0x801A0000u;
                    c.V1 = c.V1 - 20866u;
                    c.V0 = mem.ReadU16(c.V1);
                    c.V0 = c.V0 + 2u;
                    mem.WriteU16(c.V1, (ushort)c.V0);
                    goto L47;
                }
                // Builds the source rectangle at S5 with x = (code & 15)·2 + 896, y = (code &
                // 0xF0)/2 + 240, width 2 and height 8. For code 65 this gives x = 1·2 + 896 = 898
                // and y = 64/2 + 240 = 272.
                c.V0 = c.A1 & 15u;
                c.V0 = c.V0 << 1;
                c.V0 = c.V0 + 896u;
                mem.WriteU16(c.A0, (ushort)c.V0);
                c.V0 = c.A1 & 240u;
                c.V0 = c.V0 >> 1;
                c.V0 = c.V0 + 240u;
                mem.WriteU16(c.A0 + 2u, (ushort)c.V0);
                c.V0 = 2u;
                mem.WriteU16(c.A0 + 4u, (ushort)c.V0);
                c.V0 = 8u;
                mem.WriteU16(c.A0 + 6u, (ushort)c.V0);
                c.V0 = 0x801A0000u;
                c.V0 = (uint)(short)mem.ReadU16(c.V0 - 20862u);
                c.A1 = 0x801A0000u;
                c.A1 = (uint)(short)mem.ReadU16(c.A1 - 20866u);
                c.A2 = c.V0 << 1;
                c.A2 = c.A2 + c.V0;
                c.A2 = c.A2 << 2;
                c.A2 = c.A2 + 384u;
                c.A2 = c.A2 << 16;
                c.A2 = (uint)(((int)c.A2) >> 16);
                c.RA = 0x8018C334u;
                SoTN_main.MoveImage(c, m);
                // The cursor moves right by 2, the width just copied, and the frame ends, so at
                // most one character is drawn per call.
                c.V0 = 0x801A0000u;
                c.V0 = mem.ReadU16(c.V0 - 20866u);
                c.V0 = c.V0 + 2u;
                c.At = 0x801A0000u;
                mem.WriteU16(c.At - 20866u, (ushort)c.V0);
                goto L47;
            // Calls ScaleCutsceneAvatar_mar with A0 = 2. While the signed timer at −20860 is below
            // 6 the step is left alone; at 6 or more the step is decreased by 1.
            L32:
                c.A0 = 2u;
                c.RA = 0x8018C35Cu;
                ScaleCutsceneAvatar_mar(c, m);
                c.V0 = 0x801A0000u;
                c.V0 = (uint)(short)mem.ReadU16(c.V0 - 20860u);
                c.V0 = (uint)(((int)c.V0 < 6) ? 1 : 0);
                if (c.V0 != 0u)
                {
                    goto L47;
                }
                c.V0 = mem.ReadU16(c.S2 + 44u);
                c.V0 = c.V0 - 1u;
                mem.WriteU16(c.S2 + 44u, (ushort)c.V0);
                goto L47;
            // Spreads the node at −20832. The x values at +8/+32 move 4 left and those at +20/+44
            // move 4 right; the y values at +10/+22 move 6 up and those at +34/+46 move 6 down.
            // Each tick therefore adds 8 to the width and 12 to the height. The timer is then
            // decremented, and the frame ends while its low 16 bits are nonzero.
            L33:
                c.S1 = 0x801A0000u;
                c.S1 = mem.ReadU32(c.S1 - 20832u);
                c.V0 = mem.ReadU16(c.S1 + 32u);
                c.A0 = mem.ReadU16(c.S1 + 44u);
                c.V1 = mem.ReadU16(c.S1 + 22u);
                c.A1 = mem.ReadU16(c.S1 + 46u);
                c.V0 = c.V0 - 4u;
                c.A0 = c.A0 + 4u;
                c.V1 = c.V1 - 6u;
                c.A1 = c.A1 + 6u;
                mem.WriteU16(c.S1 + 32u, (ushort)c.V0);
                mem.WriteU16(c.S1 + 8u, (ushort)c.V0);
                mem.WriteU16(c.S1 + 44u, (ushort)c.A0);
                mem.WriteU16(c.S1 + 20u, (ushort)c.A0);
                mem.WriteU16(c.S1 + 22u, (ushort)c.V1);
                mem.WriteU16(c.S1 + 10u, (ushort)c.V1);
                mem.WriteU16(c.S1 + 46u, (ushort)c.A1);
                mem.WriteU16(c.S1 + 34u, (ushort)c.A1);
                c.V0 = 0x801A0000u;
                c.V0 = mem.ReadU16(c.V0 - 20860u);
                c.V0 = c.V0 - 1u;
                c.At = 0x801A0000u;
                mem.WriteU16(c.At - 20860u, (ushort)c.V0);
                c.V0 = c.V0 << 16;
                if (c.V0 != 0u)
                {
                    c.V0 = 1u;
                    goto L47;
                }
                // When the timer reaches zero, the step returns to 1 and +50 is cleared on each
                // node in the chain for slot −20824. The node address is 0x80080000 + 28652 +
                // slot·52, computed as ((slot·3)·4 + slot)·4, so slot 2 gives offset 104.
                c.V0 = 1u;
                mem.WriteU16(c.S2 + 44u, (ushort)c.V0);
                c.V1 = 0x801A0000u;
                c.V1 = mem.ReadU32(c.V1 - 20824u);
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V1 = 0x80080000u;
                c.V1 = c.V1 + 28652u;
                c.S1 = c.V0 + c.V1;
                if (c.S1 == 0u)
                {
                    goto L47;
                }
                mem.WriteU16(c.S1 + 50u, (ushort)0u);
                // The chain ends at a node whose first word is zero.
                while (true)
                {
                    Interrupts.Poll(c, m);
                    c.S1 = mem.ReadU32(c.S1);
                    if (c.S1 == 0u)
                    {
                        goto L47;
                    }
                    mem.WriteU16(c.S1 + 50u, (ushort)0u);
                }
            // Reverses L33, pulling each side in by 4 in x and 6 in y, then clamps. If the x at
            // +20 is not below the value at −20872 minus 2, +20 and +44 are set to that value
            // minus 3; with −20872 = 100, an x of 98 or more becomes 97.
            L34:
                c.S1 = 0x801A0000u;
                c.S1 = mem.ReadU32(c.S1 - 20832u);
                c.V0 = mem.ReadU16(c.S1 + 32u);
                c.A0 = mem.ReadU16(c.S1 + 44u);
                c.V1 = mem.ReadU16(c.S1 + 22u);
                c.A1 = mem.ReadU16(c.S1 + 46u);
                c.V0 = c.V0 + 4u;
                c.A0 = c.A0 - 4u;
                c.V1 = c.V1 + 6u;
                c.A1 = c.A1 - 6u;
                mem.WriteU16(c.S1 + 32u, (ushort)c.V0);
                mem.WriteU16(c.S1 + 8u, (ushort)c.V0);
                mem.WriteU16(c.S1 + 44u, (ushort)c.A0);
                mem.WriteU16(c.S1 + 20u, (ushort)c.A0);
                mem.WriteU16(c.S1 + 22u, (ushort)c.V1);
                mem.WriteU16(c.S1 + 10u, (ushort)c.V1);
                mem.WriteU16(c.S1 + 46u, (ushort)c.A1);
                mem.WriteU16(c.S1 + 34u, (ushort)c.A1);
                c.V1 = 0x801A0000u;
                c.V1 = (uint)(short)mem.ReadU16(c.V1 - 20872u);
                c.V0 = (uint)(short)mem.ReadU16(c.S1 + 20u);
                c.A0 = c.V1;
                c.V1 = c.V1 - 2u;
                c.V0 = (uint)(((int)c.V0 < (int)c.V1) ? 1 : 0);
                if (c.V0 == 0u)
                {
                    c.V0 = c.A0 - 3u;
                    mem.WriteU16(c.S1 + 44u, (ushort)c.V0);
                    mem.WriteU16(c.S1 + 20u, (ushort)c.V0);
                }
                // The timer is decremented, and L40 returns the step to 1 once its low 16 bits
                // reach zero.
                c.V0 = 0x801A0000u;
                c.V0 = mem.ReadU16(c.V0 - 20860u);
                c.V0 = c.V0 - 1u;
                c.At = 0x801A0000u;
                mem.WriteU16(c.At - 20860u, (ushort)c.V0);
                c.V0 = c.V0 << 16;
                goto L40;
            // Branches on the sub-step at +46: 0 runs L36, 1 runs the block after the else, 2 runs
            // L38, and any other value ends the frame. Each finished sub-step increments +46 at
            // L37.
            L35:
                c.V1 = mem.ReadU16(c.S2 + 46u);
                c.A2 = 1u;
                if (c.V1 == c.A2)
                {
                    c.V0 = (uint)(((int)c.V1 < 2) ? 1 : 0);
                }
                else
                {
                    c.V0 = (uint)(((int)c.V1 < 2) ? 1 : 0);
                    if (c.V0 != 0u)
                    {
                        if (c.V1 == 0u)
                        {
                            c.A0 = 2u;
                            goto L36;
                        }
                        c.A0 = 2u;
                        goto L47;
                    }
                    c.V0 = 2u;
                    if (c.V1 != c.V0)
                    {
                        goto L47;
                    }
                    goto L38;
                // Sets the word at −20692 to 1 and calls the routine at 0x80040000 − 14408 with A0
                // = 2 and A1 = 72. The result is sign-extended from 16 bits, and a result of −1
                // destroys the entity through L46.
                L36:
                    c.V0 = 0x80040000u;
                    c.V0 = mem.ReadU32(c.V0 - 14408u);
                    c.At = 0x801A0000u;
                    mem.WriteU32(c.At - 20692u, c.A2);
                    c.A1 = 72u;
                    c.RA = 0x8018C538u;
                    Dispatcher.Call(c, m, c.V0);
                    c.V0 = c.V0 << 16;
                    c.V1 = (uint)(((int)c.V0) >> 16);
                    c.V0 = 4294967295u;
                    if (c.V1 != c.V0)
                    {
                        c.V0 = c.V1 << 1;
                    }
                    else
                    {
                        c.V0 = c.V1 << 1;
                        c.A0 = c.S2;
                        goto L46;
                    }
                    // A valid result is stored as the slot at −20828 and turned into a node
                    // address with the same 52-byte stride used in L33.
                    c.A2 = 0x801A0000u;
                    c.A2 = c.A2 - 20828u;
                    mem.WriteU32(c.A2, c.V1);
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 << 2;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 << 2;
                    c.V1 = 0x80080000u;
                    c.V1 = c.V1 + 28652u;
                    c.S1 = c.V0 + c.V1;
                    if (c.S1 == 0u)
                    {
                        c.A0 = 0u;
                        goto L37;
                    }
                    // Each node in the slot's chain is initialised. Bytes +4..+6 and +16..+18
                    // become 127, 0, 0; x at +8/+20 becomes 247; +38 becomes 510 and +50 becomes
                    // 0. The y at +10/+22 becomes the node number plus the value at −20868 (read
                    // through T1), +44 becomes 3952, and +32 comes from the halfword table at
                    // 0x80180000 + 1520, indexed by the node number doubled with a sign-extending
                    // shift.
                    c.A0 = 0u;
                    c.A1 = 127u;
                    c.V1 = 247u;
                    c.T1 = c.A2 - 40u;
                    c.T0 = 510u;
                    c.A3 = 0x80180000u;
                    c.A3 = c.A3 + 1520u;
                    c.A2 = 3952u;
                    while (true)
                    {
                        Interrupts.Poll(c, m);
                        mem.WriteU8(c.S1 + 16u, (byte)c.A1);
                        mem.WriteU8(c.S1 + 4u, (byte)c.A1);
                        mem.WriteU8(c.S1 + 17u, (byte)0u);
                        mem.WriteU8(c.S1 + 5u, (byte)0u);
                        mem.WriteU8(c.S1 + 18u, (byte)0u);
                        mem.WriteU8(c.S1 + 6u, (byte)0u);
                        mem.WriteU16(c.S1 + 20u, (ushort)c.V1);
                        mem.WriteU16(c.S1 + 8u, (ushort)c.V1);
                        c.V0 = mem.ReadU16(c.T1);
                        mem.WriteU16(c.S1 + 38u, (ushort)c.T0);
                        mem.WriteU16(c.S1 + 50u, (ushort)0u);
                        c.V0 = c.A0 + c.V0;
                        mem.WriteU16(c.S1 + 22u, (ushort)c.V0);
                        mem.WriteU16(c.S1 + 10u, (ushort)c.V0);
                        c.V0 = c.A0 << 16;
                        c.V0 = (uint)(((int)c.V0) >> 15);
                        c.V0 = c.V0 + c.A3;
                        c.V0 = mem.ReadU16(c.V0);
                        mem.WriteU16(c.S1 + 44u, (ushort)c.A2);
                        mem.WriteU16(c.S1 + 32u, (ushort)c.V0);
                        c.S1 = mem.ReadU32(c.S1);
                        if (c.S1 == 0u)
                        {
                            break;
                        }
                        c.A0 = c.A0 + 1u;
                    }
                    // Whether or not the chain was empty, the sub-step then advances at L37.
                    c.A0 = c.A0 + 1u;
                    goto L37;
                }
                // Sub-step 1 moves every node of slot −20828 left. +44 holds x in sixteenths and
                // +32 holds a speed that grows by 2 each call. For the initial 3952, 3952 / 16 =
                // 247, which is the x written in L36.
                c.V0 = 0x801A0000u;
                c.V0 = mem.ReadU32(c.V0 - 20828u);
                c.V1 = c.V0 << 1;
                c.V1 = c.V1 + c.V0;
                c.V1 = c.V1 << 2;
                c.V1 = c.V1 + c.V0;
                c.V1 = c.V1 << 2;
                c.V0 = 0x80080000u;
                c.V0 = c.V0 + 28652u;
                c.S1 = c.V1 + c.V0;
                if (c.S1 == 0u)
                {
                    c.A0 = 0u;
                }
                else
                {
                    c.A0 = 0u;
                    c.A1 = 4u;
                    do
                    {
                        Interrupts.Poll(c, m);
                        c.V0 = mem.ReadU16(c.S1 + 44u);
                        c.V1 = mem.ReadU16(c.S1 + 32u);
                        c.V0 = c.V0 - c.V1;
                        mem.WriteU16(c.S1 + 44u, (ushort)c.V0);
                        c.V0 = mem.ReadU16(c.S1 + 32u);
                        // The shift divides by 16 rounding toward zero. A negative value gets 15
                        // added first, so −20 gives −1 where a plain shift would give −2.
                        c.V1 = (uint)(short)mem.ReadU16(c.S1 + 44u);
                        c.V0 = c.V0 + 2u;
                        if ((int)c.V1 >= 0)
                        {
                            mem.WriteU16(c.S1 + 32u, (ushort)c.V0);
                        }
                        else
                        {
                            mem.WriteU16(c.S1 + 32u, (ushort)c.V0);
                            c.V1 = c.V1 + 15u;
                        }
                        c.V0 = (uint)(((int)c.V1) >> 4);
                        mem.WriteU16(c.S1 + 8u, (ushort)c.V0);
                        // x is held at 4 once it drops below 5. Any node still at 5 or more sets
                        // A0, and the frame ends with the sub-step unchanged until no node remains
                        // at 5 or more.
                        c.V0 = (uint)(((int)c.V0 < 5) ? 1 : 0);
                        if (c.V0 != 0u)
                        {
                            mem.WriteU16(c.S1 + 8u, (ushort)c.A1);
                        }
                        else
                        {
                            c.A0 = 1u;
                        }
                        c.S1 = mem.ReadU32(c.S1);
                    } while (c.S1 != 0u);
                }
                c.V0 = c.A0 << 16;
                if (c.V0 != 0u)
                {
                    goto L47;
                }
                // When all nodes have stopped, slot −20828 is passed to the routine at 0x80040000
                // − 14412 and set to 0xFFFFFFFF. The first and second nodes after the list head at
                // −20832 then get 17 and 81 at +50.
                c.S0 = 0x801A0000u;
                c.S0 = c.S0 - 20828u;
                c.A0 = mem.ReadU32(c.S0);
                c.V0 = 0x80040000u;
                c.V0 = mem.ReadU32(c.V0 - 14412u);
                c.RA = 0x8018C6C8u;
                Dispatcher.Call(c, m, c.V0);
                c.S1 = 0x801A0000u;
                c.S1 = mem.ReadU32(c.S1 - 20832u);
                c.V0 = 4294967295u;
                mem.WriteU32(c.S0, c.V0);
                c.S1 = mem.ReadU32(c.S1);
                c.V0 = 17u;
                mem.WriteU16(c.S1 + 50u, (ushort)c.V0);
                c.S1 = mem.ReadU32(c.S1);
                c.V0 = 81u;
                mem.WriteU16(c.S1 + 50u, (ushort)c.V0);
            // Advances the sub-step by one and ends the frame.
            L37:
                c.V0 = mem.ReadU16(c.S2 + 46u);
                c.V0 = c.V0 + 1u;
                mem.WriteU16(c.S2 + 46u, (ushort)c.V0);
                goto L47;
            // Sub-step 2 fades the two nodes after the list head, and A0 records whether anything
            // still changed. On the first node, bytes +4/+16/+28/+40 fall by 16 until below 16,
            // then become 0. On the second node, bytes +4..+6 take byte +6 minus 15 while +4 is at
            // least 16, and are otherwise set to 16.
            L38:
                c.S1 = 0x801A0000u;
                c.S1 = mem.ReadU32(c.S1 - 20832u);
                c.S1 = mem.ReadU32(c.S1);
                c.V0 = mem.ReadU8(c.S1 + 4u);
                c.V0 = (uint)((c.V0 < 16u) ? 1 : 0);
                if (c.V0 == 0u)
                {
                    c.A0 = 0u;
                }
                else
                {
                    c.A0 = 0u;
                    mem.WriteU8(c.S1 + 40u, (byte)0u);
                    mem.WriteU8(c.S1 + 28u, (byte)0u);
                    mem.WriteU8(c.S1 + 16u, (byte)0u);
                    mem.WriteU8(c.S1 + 4u, (byte)0u);
                    goto L39;
                }
                c.V0 = mem.ReadU8(c.S1 + 40u);
                c.A0 = 1u;
                c.V0 = c.V0 - 16u;
                mem.WriteU8(c.S1 + 40u, (byte)c.V0);
                mem.WriteU8(c.S1 + 28u, (byte)c.V0);
                mem.WriteU8(c.S1 + 16u, (byte)c.V0);
                mem.WriteU8(c.S1 + 4u, (byte)c.V0);
            // The first node's +6/+18 bytes take +18 plus 8 while +6 is below 127, and are
            // otherwise written as 127. This runs whether or not the +4 bytes reached zero.
            L39:
                c.V0 = mem.ReadU8(c.S1 + 6u);
                c.V0 = (uint)((c.V0 < 127u) ? 1 : 0);
                if (c.V0 == 0u)
                {
                    c.V0 = 127u;
                }
                else
                {
                    c.V0 = 127u;
                    c.V0 = mem.ReadU8(c.S1 + 18u);
                    c.A0 = 1u;
                    c.V0 = c.V0 + 8u;
                }
                mem.WriteU8(c.S1 + 18u, (byte)c.V0);
                mem.WriteU8(c.S1 + 6u, (byte)c.V0);
                c.S1 = mem.ReadU32(c.S1);
                c.V0 = mem.ReadU8(c.S1 + 4u);
                c.V0 = (uint)((c.V0 < 16u) ? 1 : 0);
                if (c.V0 != 0u)
                {
                    c.V0 = 16u;
                }
                else
                {
                    c.V0 = 16u;
                    c.V0 = mem.ReadU8(c.S1 + 6u);
                    c.A0 = 1u;
                    c.V0 = c.V0 - 15u;
                }
                mem.WriteU8(c.S1 + 6u, (byte)c.V0);
                mem.WriteU8(c.S1 + 5u, (byte)c.V0);
                mem.WriteU8(c.S1 + 4u, (byte)c.V0);
                c.V0 = c.A0 << 16;
            // The value in V0 here is A0 or the L34 timer, shifted into the high half. Zero means
            // finished, and the step returns to 1.
            L40:
                if (c.V0 != 0u)
                {
                    c.V0 = 1u;
                    goto L47;
                }
                c.V0 = 1u;
                mem.WriteU16(c.S2 + 44u, (ushort)c.V0);
                goto L47;
            // Works on the first and second nodes after the list head using the timer at −20860.
            // While the decremented timer is 12 or more, the byte at +12 of the second node drops
            // by 20, or by 21 on odd timer values; starting from the 246 written by L12, an even
            // tick leaves 226.
            L41:
                c.S1 = 0x801A0000u;
                c.S1 = mem.ReadU32(c.S1 - 20832u);
                c.V0 = 0x801A0000u;
                c.V0 = mem.ReadU16(c.V0 - 20860u);
                c.S1 = mem.ReadU32(c.S1);
                c.V0 = c.V0 - 1u;
                c.At = 0x801A0000u;
                mem.WriteU16(c.At - 20860u, (ushort)c.V0);
                c.V0 = c.V0 << 16;
                c.V1 = (uint)(((int)c.V0) >> 16);
                c.V0 = (uint)(((int)c.V1 < 12) ? 1 : 0);
                if (c.V0 == 0u)
                {
                    c.S1 = mem.ReadU32(c.S1);
                    c.V1 = mem.ReadU8(c.S1 + 12u);
                    c.V0 = c.V1 + 236u;
                    mem.WriteU8(c.S1 + 12u, (byte)c.V0);
                    c.V0 = 0x801A0000u;
                    c.V0 = mem.ReadU16(c.V0 - 20860u);
                    c.V0 = c.V0 & 1u;
                    if (c.V0 == 0u)
                    {
                        c.V0 = c.V1 - 21u;
                        goto L47;
                    }
                    c.V0 = c.V1 - 21u;
                    mem.WriteU8(c.S1 + 12u, (byte)c.V0);
                    goto L47;
                }
                // Below 12, the first node's y at +34/+46 shrinks by 6 per tick. When the timer
                // reaches 0, the step returns to 1 and that node's +50 is set to 8. A timer
                // starting at 24 gives 12 byte-shifting ticks followed by 11 shrinking ticks.
                if (c.V1 != 0u)
                {
                    c.V0 = 1u;
                }
                else
                {
                    c.V0 = 1u;
                    mem.WriteU16(c.S2 + 44u, (ushort)c.V0);
                    c.V0 = 8u;
                    mem.WriteU16(c.S1 + 50u, (ushort)c.V0);
                    goto L42;
                }
                c.V0 = mem.ReadU16(c.S1 + 46u);
                c.V0 = c.V0 - 6u;
                mem.WriteU16(c.S1 + 46u, (ushort)c.V0);
                mem.WriteU16(c.S1 + 34u, (ushort)c.V0);
            // The second node also gets +50 = 8, on both shrinking and final ticks.
            L42:
                c.S1 = mem.ReadU32(c.S1);
                c.V0 = 8u;
                mem.WriteU16(c.S1 + 50u, (ushort)c.V0);
                goto L47;
            // Counts the wait down by one and ends the frame without reading the script.
            L43:
                c.V0 = mem.ReadU8(c.S4);
                c.V0 = c.V0 - 1u;
                mem.WriteU8(c.S4, (byte)c.V0);
                goto L47;
            // Moves the script pointer back one byte, onto the opcode just read, so the same
            // opcode runs again on the next call.
            L44:
                c.V1 = 0x801A0000u;
                c.V1 = c.V1 - 20876u;
                c.V0 = mem.ReadU32(c.V1);
                c.V0 = c.V0 - 1u;
                mem.WriteU32(c.V1, c.V0);
                goto L47;
            // Calls the routine at 0x80040000 − 14272 with A0 = 26 and A1 = 1. It then clears the
            // word at 0x80040000 − 14588 set by L1, and sets bit 128 of the word at 0x80040000 −
            // 13564, the bit the exit checks test, before destroying the entity.
            L45:
                c.A0 = 26u;
                c.V0 = 0x80040000u;
                c.V0 = mem.ReadU32(c.V0 - 14272u);
                c.A1 = 1u;
                c.RA = 0x8018C8BCu;
                Dispatcher.Call(c, m, c.V0);
                c.V1 = 0x80040000u;
                c.V1 = c.V1 - 13564u;
                c.V0 = mem.ReadU32(c.V1);
                c.A0 = c.S2;
                c.At = 0x80040000u;
                mem.WriteU32(c.At - 14588u, 0u);
                c.V0 = c.V0 | 128u;
                mem.WriteU32(c.V1, c.V0);
            // DestroyEntity_mar receives the entity in A0 from each path that jumps here.
            L46:
                c.RA = 0x8018C8E4u;
                DestroyEntity_mar(c, m);
            }
        // This is the shared exit: it restores RA and S0–S5 from the slots written on entry and
        // releases the 72-byte frame.
        L47:
            c.RA = mem.ReadU32(c.SP + 64u);
            c.S5 = mem.ReadU32(c.SP + 60u);
            c.S4 = mem.ReadU32(c.SP + 56u);
            c.S3 = mem.ReadU32(c.SP + 52u);
            c.S2 = mem.ReadU32(c.SP + 48u);
            c.S1 = mem.ReadU32(c.SP + 44u);
            c.S0 = mem.ReadU32(c.SP + 40u);
            c.SP = c.SP + 72u;
            return;
        // The handlers from here on act on the entity addressed by S0 and leave through L68. This
        // one calls InitializeEntity_mar with A0 = 0x80180000 + 948, then sets +84 to the low
        // halfword of 0xFFFF8002, +86 to 1, +90 to 72 and +22 to 528.
        L48:
            c.A0 = 0x80180000u;
            c.A0 = c.A0 + 948u;
            c.RA = 0x8018CB08u;
            InitializeEntity_mar(c, m);
            c.V0 = 4294934530u;
            mem.WriteU16(c.S0 + 84u, (ushort)c.V0);
            c.V0 = 1u;
            mem.WriteU16(c.S0 + 86u, (ushort)c.V0);
            c.V0 = 72u;
            mem.WriteU16(c.S0 + 90u, (ushort)c.V0);
            c.V0 = 528u;
            mem.WriteU16(c.S0 + 22u, (ushort)c.V0);
            goto L68;
        // Waits for flag value 4. Once it is set, +86 becomes 2 and the halfword at +44 advances
        // by one through L57.
        L49:
            c.V0 = 0x801A0000u;
            c.V0 = mem.ReadU32(c.V0 - 20704u);
            c.V0 = c.V0 & 4u;
            if (c.V0 == 0u)
            {
                c.V1 = 2u;
                goto L68;
            }
            c.V1 = 2u;
            c.V0 = mem.ReadU16(c.S0 + 44u);
            mem.WriteU16(c.S0 + 86u, (ushort)c.V1);
            goto L57;
        // Once flag value 8 is set, SetStep_mar moves the entity to step 3.
        L50:
            c.V0 = 0x801A0000u;
            c.V0 = mem.ReadU32(c.V0 - 20704u);
            c.V0 = c.V0 & 8u;
            if (c.V0 == 0u)
            {
                goto L68;
            }
            c.A0 = 3u;
            c.RA = 0x8018CB70u;
            SetStep_mar(c, m);
            goto L68;
        // Calls the routine at 0x801904B8 with A0 = 0x80180000 + 1680 and A1 set to the entity,
        // then moves to step 4 once flag value 16 is set. L52 and L53 repeat this pattern with
        // data at +1700 and +1720, flag values 32 and 64, and steps 5 and 6.
        L51:
            c.A0 = 0x80180000u;
            c.A0 = c.A0 + 1680u;
            c.A1 = c.S0;
            c.RA = 0x8018CB88u;
            Dispatcher.Call(c, m, 0x801904B8u);
            c.V0 = 0x801A0000u;
            c.V0 = mem.ReadU32(c.V0 - 20704u);
            c.V0 = c.V0 & 16u;
            if (c.V0 == 0u)
            {
                goto L68;
            }
            c.A0 = 4u;
            c.RA = 0x8018CBA8u;
            SetStep_mar(c, m);
            goto L68;
        L52:
            c.A0 = 0x80180000u;
            c.A0 = c.A0 + 1700u;
            c.A1 = c.S0;
            c.RA = 0x8018CBC0u;
            Dispatcher.Call(c, m, 0x801904B8u);
            c.V0 = 0x801A0000u;
            c.V0 = mem.ReadU32(c.V0 - 20704u);
            c.V0 = c.V0 & 32u;
            if (c.V0 == 0u)
            {
                goto L68;
            }
            c.A0 = 5u;
            c.RA = 0x8018CBE0u;
            SetStep_mar(c, m);
            goto L68;
        L53:
            c.A0 = 0x80180000u;
            c.A0 = c.A0 + 1720u;
            c.A1 = c.S0;
            c.RA = 0x8018CBF8u;
            Dispatcher.Call(c, m, 0x801904B8u);
            c.V0 = 0x801A0000u;
            c.V0 = mem.ReadU32(c.V0 - 20704u);
            c.V0 = c.V0 & 64u;
            if (c.V0 == 0u)
            {
                goto L68;
            }
            c.A0 = 6u;
            c.RA = 0x8018CC18u;
            SetStep_mar(c, m);
            goto L68;
        // Sets +86 to 19 and waits for flag value 128; L55 sets 18 and waits for 256. Both share
        // L56, which advances +44 by one once the bit is set.
        L54:
            c.V0 = 0x801A0000u;
            c.V0 = mem.ReadU32(c.V0 - 20704u);
            c.V1 = 19u;
            mem.WriteU16(c.S0 + 86u, (ushort)c.V1);
            c.V0 = c.V0 & 128u;
            goto L56;
        L55:
            c.V0 = 0x801A0000u;
            c.V0 = mem.ReadU32(c.V0 - 20704u);
            c.V1 = 18u;
            mem.WriteU16(c.S0 + 86u, (ushort)c.V1);
            c.V0 = c.V0 & 256u;
        L56:
            if (c.V0 == 0u)
            {
                goto L68;
            }
            c.V0 = mem.ReadU16(c.S0 + 44u);
        L57:
            c.V0 = c.V0 + 1u;
            mem.WriteU16(c.S0 + 44u, (ushort)c.V0);
            goto L68;
        // L58 to L61 follow the L51 pattern with data at +1740, +1764, +1772 and +1792, flag
        // values 512, 1024, 2048 and 4096, and steps 9 to 12.
        L58:
            c.A0 = 0x80180000u;
            c.A0 = c.A0 + 1740u;
            c.A1 = c.S0;
            c.RA = 0x8018CC78u;
            Dispatcher.Call(c, m, 0x801904B8u);
            c.V0 = 0x801A0000u;
            c.V0 = mem.ReadU32(c.V0 - 20704u);
            c.V0 = c.V0 & 512u;
            if (c.V0 == 0u)
            {
                goto L68;
            }
            c.A0 = 9u;
            c.RA = 0x8018CC98u;
            SetStep_mar(c, m);
            goto L68;
        L59:
            c.A0 = 0x80180000u;
            c.A0 = c.A0 + 1764u;
            c.A1 = c.S0;
            c.RA = 0x8018CCB0u;
            Dispatcher.Call(c, m, 0x801904B8u);
            c.V0 = 0x801A0000u;
            c.V0 = mem.ReadU32(c.V0 - 20704u);
            c.V0 = c.V0 & 1024u;
            if (c.V0 == 0u)
            {
                goto L68;
            }
            c.A0 = 10u;
            c.RA = 0x8018CCD0u;
            SetStep_mar(c, m);
            goto L68;
        L60:
            c.A0 = 0x80180000u;
            c.A0 = c.A0 + 1772u;
            c.A1 = c.S0;
            c.RA = 0x8018CCE8u;
            Dispatcher.Call(c, m, 0x801904B8u);
            c.V0 = 0x801A0000u;
            c.V0 = mem.ReadU32(c.V0 - 20704u);
            c.V0 = c.V0 & 2048u;
            if (c.V0 == 0u)
            {
                goto L68;
            }
            c.A0 = 11u;
            c.RA = 0x8018CD08u;
            SetStep_mar(c, m);
            goto L68;
        L61:
            c.A0 = 0x80180000u;
            c.A0 = c.A0 + 1792u;
            c.A1 = c.S0;
            c.RA = 0x8018CD20u;
            Dispatcher.Call(c, m, 0x801904B8u);
            c.V0 = 0x801A0000u;
            c.V0 = mem.ReadU32(c.V0 - 20704u);
            c.V0 = c.V0 & 4096u;
            if (c.V0 == 0u)
            {
                goto L68;
            }
            c.A0 = 12u;
            c.RA = 0x8018CD40u;
            SetStep_mar(c, m);
            goto L68;
        // Moves to step 13 once the routine at 0x801904B8 returns zero for the data at +1816, then
        // stores 0x18000 (65536 | 32768) in the word at +8.
        L62:
            c.A0 = 0x80180000u;
            c.A0 = c.A0 + 1816u;
            c.A1 = c.S0;
            c.RA = 0x8018CD58u;
            Dispatcher.Call(c, m, 0x801904B8u);
            if (c.V0 != 0u)
            {
                goto L68;
            }
            c.A0 = 13u;
            c.RA = 0x8018CD68u;
            SetStep_mar(c, m);
            c.V0 = 65536u;
            c.V0 = c.V0 | 32768u;
            mem.WriteU32(c.S0 + 8u, c.V0);
            goto L68;
        // When the routine's result has bit 128 set and the halfword at +80 is 3 or 7, the routine
        // at 0x80040000 − 14248 is called with A0 = 1612, A1 = 80 and A2 derived from the signed x
        // at +2.
        L63:
            c.A0 = 0x80180000u;
            c.A0 = c.A0 + 1828u;
            c.A1 = c.S0;
            c.RA = 0x8018CD88u;
            Dispatcher.Call(c, m, 0x801904B8u);
            c.V0 = c.V0 & 128u;
            if (c.V0 == 0u)
            {
                c.V0 = 3u;
            }
            else
            {
                c.V0 = 3u;
                c.V1 = mem.ReadU16(c.S0 + 80u);
                if (c.V1 == c.V0)
                {
                    c.V0 = 7u;
                }
                else
                {
                    c.V0 = 7u;
                    if (c.V1 != c.V0)
                    {
                        goto L64;
                    }
                }
                // A2 is (x − 120) / 16 rounded toward zero, with negative values using x − 105
                // before the shift. For example, x = 200 gives 5, and x = 0 gives −105 >> 4 = −7.
                c.V1 = (uint)(short)mem.ReadU16(c.S0 + 2u);
                c.V0 = c.V1 - 120u;
                if ((int)c.V0 >= 0)
                {
                    c.A2 = (uint)(((int)c.V0) >> 4);
                }
                else
                {
                    c.A2 = (uint)(((int)c.V0) >> 4);
                    c.V0 = c.V1 - 105u;
                    c.A2 = (uint)(((int)c.V0) >> 4);
                }
                // A2 is then clamped to the range −8..8, so x = 300 gives 180 >> 4 = 11, which is
                // stored as 8.
                c.V0 = (uint)(((int)c.A2 < -8) ? 1 : 0);
                if (c.V0 == 0u)
                {
                    c.V0 = (uint)(((int)c.A2 < 9) ? 1 : 0);
                }
                else
                {
                    c.V0 = (uint)(((int)c.A2 < 9) ? 1 : 0);
                    c.A2 = 4294967288u;
                    c.V0 = (uint)(((int)c.A2 < 9) ? 1 : 0);
                }
                if (c.V0 != 0u)
                {
                    c.A0 = 1612u;
                }
                else
                {
                    c.A0 = 1612u;
                    c.A2 = 8u;
                }
                c.V0 = 0x80040000u;
                c.V0 = mem.ReadU32(c.V0 - 14248u);
                c.A1 = 80u;
                c.RA = 0x8018CDFCu;
                Dispatcher.Call(c, m, c.V0);
            }
        // After MoveEntity_mar, a signed x of 185 or more moves the entity to step 14 and stores
        // 0xFFFC0000 (−262144) in the word at +12.
        L64:
            c.RA = 0x8018CE04u;
            MoveEntity_mar(c, m);
            c.V0 = (uint)(short)mem.ReadU16(c.S0 + 2u);
            c.V0 = (uint)(((int)c.V0 < 185) ? 1 : 0);
            if (c.V0 != 0u)
            {
                goto L68;
            }
            c.A0 = 14u;
            c.RA = 0x8018CE20u;
            SetStep_mar(c, m);
            c.V0 = 4294705152u;
            mem.WriteU32(c.S0 + 12u, c.V0);
            goto L68;
        // Adds 12288 to the word at +12 on each call before MoveEntity_mar. Starting from −262144,
        // the value is still −4096 after the 21st call and turns positive, at 8192, on the 22nd.
        // From then on, once the signed +6 reaches 132 or more, +12 is zeroed and the step becomes
        // 15.
        L65:
            c.A0 = 0x80180000u;
            c.A0 = c.A0 + 1848u;
            c.A1 = c.S0;
            c.RA = 0x8018CE3Cu;
            Dispatcher.Call(c, m, 0x801904B8u);
            c.V0 = mem.ReadU32(c.S0 + 12u);
            c.V0 = c.V0 + 12288u;
            mem.WriteU32(c.S0 + 12u, c.V0);
            c.RA = 0x8018CE50u;
            MoveEntity_mar(c, m);
            c.V0 = mem.ReadU32(c.S0 + 12u);
            if ((int)c.V0 <= 0)
            {
                goto L68;
            }
            c.V0 = (uint)(short)mem.ReadU16(c.S0 + 6u);
            c.V0 = (uint)(((int)c.V0 < 132) ? 1 : 0);
            if (c.V0 != 0u)
            {
                goto L68;
            }
            mem.WriteU32(c.S0 + 12u, 0u);
            c.A0 = 15u;
            c.RA = 0x8018CE80u;
            SetStep_mar(c, m);
            goto L68;
        // Runs the same bit-128 test and call as L63, with the same data address 0x80180000 +
        // 1828.
        L66:
            c.A0 = 0x80180000u;
            c.A0 = c.A0 + 1828u;
            c.A1 = c.S0;
            c.RA = 0x8018CE98u;
            Dispatcher.Call(c, m, 0x801904B8u);
            c.V0 = c.V0 & 128u;
            if (c.V0 == 0u)
            {
                c.V0 = 3u;
            }
            else
            {
                c.V0 = 3u;
                c.V1 = mem.ReadU16(c.S0 + 80u);
                if (c.V1 == c.V0)
                {
                    c.V0 = 7u;
                }
                else
                {
                    c.V0 = 7u;
                    if (c.V1 != c.V0)
                    {
                        goto L67;
                    }
                }
                c.V1 = (uint)(short)mem.ReadU16(c.S0 + 2u);
                c.V0 = c.V1 - 120u;
                if ((int)c.V0 >= 0)
                {
                    c.A2 = (uint)(((int)c.V0) >> 4);
                }
                else
                {
                    c.A2 = (uint)(((int)c.V0) >> 4);
                    c.V0 = c.V1 - 105u;
                    c.A2 = (uint)(((int)c.V0) >> 4);
                }
                c.V0 = (uint)(((int)c.A2 < -8) ? 1 : 0);
                if (c.V0 == 0u)
                {
                    c.V0 = (uint)(((int)c.A2 < 9) ? 1 : 0);
                }
                else
                {
                    c.V0 = (uint)(((int)c.A2 < 9) ? 1 : 0);
                    c.A2 = 4294967288u;
                    c.V0 = (uint)(((int)c.A2 < 9) ? 1 : 0);
                }
                if (c.V0 != 0u)
                {
                    c.A0 = 1612u;
                }
                else
                {
                    c.A0 = 1612u;
                    c.A2 = 8u;
                }
                c.V0 = 0x80040000u;
                c.V0 = mem.ReadU32(c.V0 - 14248u);
                c.A1 = 80u;
                c.RA = 0x8018CF0Cu;
                Dispatcher.Call(c, m, c.V0);
            }
        // After MoveEntity_mar, a signed x of 257 or more sets flag value 8192 in the flag mask,
        // and 273 or more destroys the entity.
        L67:
            c.RA = 0x8018CF14u;
            MoveEntity_mar(c, m);
            c.V0 = (uint)(short)mem.ReadU16(c.S0 + 2u);
            c.V0 = (uint)(((int)c.V0 < 257) ? 1 : 0);
            if (c.V0 == 0u)
            {
                c.V0 = 0x801A0000u;
                c.V0 = mem.ReadU32(c.V0 - 20704u);
                c.V0 = c.V0 | 8192u;
                c.At = 0x801A0000u;
                mem.WriteU32(c.At - 20704u, c.V0);
            }
            c.V0 = (uint)(short)mem.ReadU16(c.S0 + 2u);
            c.V0 = (uint)(((int)c.V0 < 273) ? 1 : 0);
            if (c.V0 == 0u)
            {
                c.A0 = c.S0;
                c.RA = 0x8018CF5Cu;
                DestroyEntity_mar(c, m);
            }
        // Restores RA and S0 from SP+20 and SP+16 and releases 24 bytes of stack.
        L68:
            c.RA = mem.ReadU32(c.SP + 20u);
            c.S0 = mem.ReadU32(c.SP + 16u);
            c.SP = c.SP + 24u;
        }
    }
}
