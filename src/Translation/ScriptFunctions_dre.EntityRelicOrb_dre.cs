/*
 * Runs a pickup orb entity one step per call, with entity +44 as the step and the id taken from
 * entity +48. Step 0 claims a free entry in the halfword table at 2149187584 + 16268 and a record
 * chain whose slot goes to entity +100. Step 1 swings +12 back and forth around MoveEntity_dre.
 * Steps 2 to 6 lay out a box, render the item's text into it, open and reshape its edge records,
 * and remove the entity after 97 more calls. The shared code at L_8019D938 spawns sparkle records
 * while the step is below 2 and ages existing ones every call.
 */
namespace Recompiled.Translation
{
    using ZalriVel.Runtime;
    using ZalriVel.Runtime.Context;
    using ZalriVel.Runtime.Dispatch;
    using ZalriVel.Runtime.Memory;

    public static partial class ScriptFunctions_dre
    {
        public static bool EntityRelicOrb_dre(CpuContext c, IMemory m)
        {
            // Pickup orb for the id in entity +48 (low 15 bits). Step +44 picks its handler from
            // the word table at 2149122048 + 6636. Steps 10 and up run only the shared code at
            // L_8019D938. Steps 1..4 jump to step 5 as soon as entity byte +72 is non-zero. This
            // entry passes dialogue: false to ScriptMemory.Enabled.
            if (!ScriptMemory.Enabled("dre", m, dialogue: false)) return true;
            EntityRelicOrb_dre_Body(c, m);
            return false;
        }

        /// <summary>
        /// The 80-byte frame saves S0..S5 and RA, and S1 holds the entity for the whole body. The
        /// orb's own steps leave through L_Exit, which restores the same slots.
        /// </summary>
        private static void EntityRelicOrb_dre_Body(CpuContext c, IMemory m)
        {
            var g = new ScriptMemory(m, "dre", 2149203672u, true);
            c.SP = c.SP - 80u;
            g.WriteU32(c.SP + 52u, c.S1);
            c.S1 = c.A0;
            g.WriteU32(c.SP + 72u, c.RA);
            g.WriteU32(c.SP + 68u, c.S5);
            g.WriteU32(c.SP + 64u, c.S4);
            g.WriteU32(c.SP + 60u, c.S3);
            g.WriteU32(c.SP + 56u, c.S2);
            g.WriteU32(c.SP + 48u, c.S0);
            // The id is the low 15 bits of +48, so +48 = 0x8005 gives id 5. S4 keeps it for every
            // step.
            c.V0 = g.ReadU16(c.S1 + 48u);
            c.V1 = g.ReadU16(c.S1 + 44u);
            if (c.V1 == 0u)
            {
                c.S4 = c.V0 & 32767u;
            }
            else
            {
                c.S4 = c.V0 & 32767u;
                // Steps 1..4 test +72 before the table read, so a non-zero +72 runs step 5's
                // handler within this same call.
                c.V0 = (uint)(c.V1 < 5u ? 1 : 0); // SLTIU
                if (c.V0 == 0u)
                {
                    c.V0 = (uint)(c.V1 < 10u ? 1 : 0); // SLTIU
                    goto L_CheckState;
                }
                c.V0 = (uint)(c.V1 < 10u ? 1 : 0); // SLTIU
                c.V0 = g.ReadU8(c.S1 + 72u);
                if (c.V0 == 0u)
                {
                    c.V0 = 5u;
                }
                else
                {
                    c.V0 = 5u;
                    g.WriteU16(c.S1 + 44u, (ushort)c.V0);
                    c.V1 = g.ReadU16(c.S1 + 44u);
                }
            }
            c.V0 = (uint)(c.V1 < 10u ? 1 : 0); // SLTIU
L_CheckState:
            if (c.V0 == 0u)
            {
                c.V0 = c.V1 << 2;
                goto L_8019D938;
            }
            c.V0 = c.V1 << 2;
            // Handler = word at 2149122048 + 6636 + 4 * step, so step 0 reads + 6636 and step 9
            // reads + 6672.
            c.At = 2149122048u;
            c.At = c.At + c.V0;
            c.V0 = g.ReadU32(c.At + 6636u);
            switch (c.V0)
            {
                case 0x8019D0F8u: goto L_8019D0F8;
                case 0x8019D2C8u: goto L_8019D2C8;
                case 0x8019D328u: goto L_8019D328;
                case 0x8019D4E8u: goto L_8019D4E8;
                case 0x8019D5B0u: goto L_8019D5B0;
                case 0x8019D660u: goto L_8019D660;
                case 0x8019D7D8u: goto L_8019D7D8;
                case 0x8019D938u: goto L_8019D938;
                case 0x8019DCB4u: goto L_8019DCB4;
                case 0x8019DD98u: goto L_8019DD98;
                case 0x8019DF74u: goto L_8019DF74;
                case 0x8019E04Cu: goto L_8019E04C;
                case 0x8019E150u: goto L_8019E150;
            }
            // An address not listed in the switch goes to Dispatcher.Call, and the method returns
            // right after it.
            Dispatcher.Call(c, m, c.V0);
            return;
// Step 0. If bit 0 of the byte at 2148073472 + 31076 + id is set, the entity is destroyed at once;
// id 5 tests the byte at + 31081. Otherwise InitializeEntity_dre runs with A0 = 2149056512 + 1124.
L_8019D0F8:
            c.V0 = c.S4 & 65535u;
            c.At = 2148073472u;
            c.At = c.At + c.V0;
            c.V0 = g.ReadU8(c.At + 31076u);
            c.V0 = c.V0 & 1u;
            if (c.V0 != 0u)
            {
                goto L_Destroy;
            }
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 1124u;
            c.S0 = 0u;
            c.RA = 2149175592u;
            SoTN_dre.InitializeEntity_dre(c, m);
            // S5 = 2149187584 + 16268. The scan takes the first of its first 31 halfwords that is
            // 0. (index << 16) >> 15 is index * 2, the byte offset of the entry.
            c.S5 = 2149187584u;
            c.S5 = c.S5 + 16268u;
            c.V0 = c.S0 << 16; // SLL
            while (true)
            {
                Interrupts.Poll(c, m);
                c.V0 = (uint)((int)c.V0 >> 15); // SRA
                c.V0 = c.V0 + c.S5;
                c.V0 = g.ReadU16(c.V0);
                if (c.V0 == 0u)
                {
                    c.V0 = c.S0 + 1u;
                    goto L_FoundSlot;
                }
                c.V0 = c.S0 + 1u;
                c.S0 = c.V0;
                c.V0 = c.V0 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V0 = (uint)((int)c.V0 < 31 ? 1 : 0); // SLTI
                if (c.V0 == 0u)
                {
                    break;
                }
                c.V0 = c.S0 << 16; // SLL
            }
            c.V0 = c.S0 << 16; // SLL
L_FoundSlot:
            c.V0 = c.S0 << 16; // SLL
            c.S3 = (uint)((int)c.V0 >> 16); // SRA
            c.V0 = (uint)((int)c.S3 < 31 ? 1 : 0); // SLTI
            if (c.V0 == 0u)
            {
                c.A0 = 4u;
            }
            else
            {
                // With a free entry, the routine stored at 2147745792 - 14408 is called with A0 =
                // 4 and A1 = 7. A signed 16-bit result of -1 also resets the step to 0.
                c.A0 = 4u;
                c.V0 = 2147745792u;
                c.V0 = g.ReadU32(c.V0 - 14408u);
                c.A1 = 7u;
                c.RA = 2149175692u;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = c.V0 << 16; // SLL
                c.S2 = (uint)((int)c.V0 >> 16); // SRA
                c.V0 = uint.MaxValue;
                if (c.S2 != c.V0)
                {
                    c.V1 = 8388608u; // LUI
                    goto L_SetupPrims;
                }
                c.V1 = 8388608u; // LUI
            }
            g.WriteU16(c.S1 + 44u, 0);
            goto L_Exit;
// Entity +100 keeps the slot, +140 keeps the table index, and +52 gains bit 0x800000. The table
// entry is marked 16, and step 1 rewrites that mark on every call.
L_SetupPrims:
            c.V0 = g.ReadU32(c.S1 + 52u);
            g.WriteU32(c.S1 + 100u, c.S2);
            g.WriteU16(c.S1 + 140u, (ushort)c.S0);
            c.V0 = c.V0 | c.V1;
            g.WriteU32(c.S1 + 52u, c.V0);
            c.V0 = c.S3 << 1;
            c.V0 = c.V0 + c.S5;
            c.V1 = 16u;
            g.WriteU16(c.V0, (ushort)c.V1);
            // The item entry is the 16 bytes at the word stored at 2147745792 - 14256 plus id *
            // 16. Its halfwords at +8 and +10 go to the routine stored at 2147745792 - 14292 as A0
            // and A1, with the table index in A2.
            c.V1 = 2147745792u;
            c.V1 = g.ReadU32(c.V1 - 14256u);
            c.V0 = c.S4 << 4;
            c.V0 = c.V0 + c.V1;
            c.A0 = g.ReadU16(c.V0 + 8u);
            c.A1 = g.ReadU16(c.V0 + 10u);
            c.V0 = 2147745792u;
            c.V0 = g.ReadU32(c.V0 - 14292u);
            c.A2 = c.S3;
            c.RA = 2149175800u;
            Dispatcher.Call(c, m, c.V0);
            // Record address = slot * 52 + 2148007936 + 28652, built as ((slot * 3) * 4 + slot) *
            // 4.
            c.V0 = c.S2 << 1;
            c.V0 = c.V0 + c.S2;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.S2;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936u;
            c.V1 = c.V1 + 28652u;
            c.A2 = c.V0 + c.V1;
            if (c.A2 == 0u)
            {
                c.A3 = 0u;
            }
            else
            {
                c.A3 = 0u;
                c.T3 = 8u;
                c.T2 = 26u;
                // The first record's texture window comes from the table index n. U runs from ((n
                // & 7) << 4) | 1 to | 15, and V runs from ((n & 24) << 1) | 129 to | 143. Index 10
                // gives U 33..47 and V 145..159, and +14 = n + 464, which is 474.
                c.T1 = c.S0 + 464u;
                c.V1 = c.S0;
                c.V0 = c.V1 & 7u;
                c.V0 = c.V0 << 4;
                c.T0 = c.V0 | 1u;
                c.A1 = c.V0 | 15u;
                c.V1 = c.V1 & 24u;
                c.V1 = c.V1 << 1;
                c.A0 = c.V1 | 129u;
                c.V1 = c.V1 | 143u;
                while (true)
                {
                    Interrupts.Poll(c, m);
                    // Record 0 gets +26 = 26, the window above and +50 = 6. Every later record
                    // only gets +50 = 8, the value the sparkle code treats as free. All records
                    // get +38 = 126.
                    if (c.A3 == 0u)
                    {
                        c.V0 = 6u;
                    }
                    else
                    {
                        c.V0 = 6u;
                        g.WriteU16(c.A2 + 50u, (ushort)c.T3);
                        goto L_SetClut;
                    }
                    g.WriteU16(c.A2 + 26u, (ushort)c.T2);
                    g.WriteU16(c.A2 + 14u, (ushort)c.T1);
                    g.WriteU8(c.A2 + 36u, (byte)c.T0);
                    g.WriteU8(c.A2 + 12u, (byte)c.T0);
                    g.WriteU8(c.A2 + 48u, (byte)c.A1);
                    g.WriteU8(c.A2 + 24u, (byte)c.A1);
                    g.WriteU8(c.A2 + 25u, (byte)c.A0);
                    g.WriteU8(c.A2 + 13u, (byte)c.A0);
                    g.WriteU8(c.A2 + 49u, (byte)c.V1);
                    g.WriteU8(c.A2 + 37u, (byte)c.V1);
                    g.WriteU16(c.A2 + 50u, (ushort)c.V0);
L_SetClut:
                    c.V0 = 126u;
                    g.WriteU16(c.A2 + 38u, (ushort)c.V0);
                    c.A2 = g.ReadU32(c.A2);
                    if (c.A2 == 0u)
                    {
                        break;
                    }
                    c.A3 = c.A3 + 1u;
                }
                c.A3 = c.A3 + 1u;
            }
            // +4 takes 0x8000, the low half of the constant. +12 = 16384, +144 = 64 and +148 =
            // -512 seed step 1's swing.
            c.V0 = 4294934528u;
            g.WriteU16(c.S1 + 4u, (ushort)c.V0);
            c.V0 = 16384u;
            g.WriteU32(c.S1 + 12u, c.V0);
            c.V0 = 64u;
            g.WriteU16(c.S1 + 144u, (ushort)c.V0);
            c.V0 = 4294966784u;
            g.WriteU32(c.S1 + 148u, c.V0);
            goto L_8019D938;
// Step 1. Each call adds +148 to +12 and counts +144 down. At 0 the count restarts at 64 and +148
// changes sign. Starting at 16384 with -512, +12 reaches -16384 after 64 calls and climbs back to
// 16384 over the next 64.
L_8019D2C8:
            c.V0 = g.ReadU32(c.S1 + 12u);
            c.V1 = g.ReadU16(c.S1 + 144u);
            c.A0 = g.ReadU32(c.S1 + 148u);
            c.V1 = c.V1 - 1u;
            c.V0 = c.V0 + c.A0;
            g.WriteU16(c.S1 + 144u, (ushort)c.V1);
            c.V1 = c.V1 & 65535u;
            if (c.V1 != 0u)
            {
                g.WriteU32(c.S1 + 12u, c.V0);
            }
            else
            {
                g.WriteU32(c.S1 + 12u, c.V0);
                c.V0 = g.ReadU32(c.S1 + 148u);
                c.V1 = 64u;
                g.WriteU16(c.S1 + 144u, (ushort)c.V1);
                c.V0 = 0u - c.V0;
                g.WriteU32(c.S1 + 148u, c.V0);
            }
            // MoveEntity_dre runs after +12 is updated. Then the table entry picked in step 0,
            // found through the signed +140, is rewritten to 16.
            c.RA = 2149176072u;
            SoTN_dre.MoveEntity_dre(c, m);
            c.V0 = (uint)(short)g.ReadU16(c.S1 + 140u);
            c.V1 = 16u;
            c.V0 = c.V0 << 1;
            c.At = 2149187584u;
            c.At = c.At + c.V0;
            g.WriteU16(c.At + 16268u, (ushort)c.V1);
            goto L_8019D938;
// Step 2. The routine stored at 2147745792 - 14264 is called with A0 = id and A1 = 8192.
L_8019D328:
            c.S0 = c.S4 & 65535u;
            c.A0 = c.S0;
            c.V0 = 2147745792u;
            c.V0 = g.ReadU32(c.V0 - 14264u);
            c.A1 = 8192u;
            c.RA = 2149176132u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = (uint)(c.S0 < 22u ? 1 : 0);
            if (c.V0 != 0u)
            {
                c.A0 = c.SP + 32u;
            }
            else
            {
                c.A0 = c.SP + 32u;
                c.V0 = (uint)(c.S0 < 20u ? 1 : 0);
                if (c.V0 == 0u)
                {
                    c.A1 = 0u;
                    goto L_ClearGlyphArea;
                }
                c.A1 = 0u;
                c.At = 2148073472u;
                c.At = c.At + c.S0;
                c.V0 = g.ReadU8(c.At + 31076u);
                c.V0 = c.V0 ^ 2u;
                c.At = 2148073472u;
                c.At = c.At + c.S0;
                g.WriteU8(c.At + 31076u, (byte)c.V0);
            }
            c.A1 = 0u;
L_ClearGlyphArea:
            c.A2 = 0u;
            c.A3 = 0u;
            // +52 gains bit 0x10000, and the rectangle {0, 256, 64, 16} at SP+32 is cleared
            // through DialogueGlyphs.Clear.
            c.V0 = g.ReadU32(c.S1 + 52u);
            c.V1 = 65536u;
            c.V0 = c.V0 | c.V1;
            g.WriteU32(c.S1 + 52u, c.V0);
            c.V0 = 256u;
            g.WriteU16(c.SP + 34u, (ushort)c.V0);
            c.V0 = 64u;
            g.WriteU16(c.SP + 36u, (ushort)c.V0);
            c.V0 = 16u;
            g.WriteU16(c.SP + 32u, 0);
            g.WriteU16(c.SP + 38u, (ushort)c.V0);
            c.RA = 2149176248u;
            DialogueGlyphs.Clear(c, g);
            c.A3 = 0u;
            c.T0 = 16u;
            c.A0 = 128u;
            c.V1 = g.ReadU32(c.S1 + 100u);
            c.A1 = 167u;
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936u;
            c.V1 = c.V1 + 28652u;
            c.A2 = c.V0 + c.V1;
            // Three records are set, starting at the slot's own record. Record 0 gets +7 = 6,
            // corner (16, 160), +24 = 240, +25 = 16, +26 = 16, +12/+13 = 0, +14 = 417, +38 = 510
            // and +50 = 8.
            do
            {
                Interrupts.Poll(c, m);
                if (c.A3 != 0u)
                {
                    c.V0 = 3u;
                }
                else
                {
                    c.V0 = 3u;
                    c.V0 = 6u;
                    g.WriteU8(c.A2 + 7u, (byte)c.V0);
                    c.V0 = 160u;
                    g.WriteU16(c.A2 + 10u, (ushort)c.V0);
                    c.V0 = 240u;
                    g.WriteU8(c.A2 + 24u, (byte)c.V0);
                    c.V0 = 417u;
                    g.WriteU16(c.A2 + 14u, (ushort)c.V0);
                    c.V0 = 510u;
                    g.WriteU16(c.A2 + 38u, (ushort)c.V0);
                    c.V0 = 8u;
                    g.WriteU16(c.A2 + 26u, (ushort)c.T0);
                    g.WriteU16(c.A2 + 8u, (ushort)c.T0);
                    g.WriteU8(c.A2 + 12u, 0);
                    g.WriteU8(c.A2 + 13u, 0);
                    g.WriteU8(c.A2 + 25u, (byte)c.T0);
                    goto L_SetPrimDrawMode;
                }
                // Records 1 and 2 get +7 = 3 and all four corners at (128, 167), so they start as
                // points that step 4 opens. Record 1 gets the third byte of each colour group =
                // 128 and record 2 the second byte. Both get +38 = 509 and +50 = 17.
                g.WriteU8(c.A2 + 7u, (byte)c.V0);
                c.V0 = 1u;
                g.WriteU16(c.A2 + 44u, (ushort)c.A0);
                g.WriteU16(c.A2 + 32u, (ushort)c.A0);
                g.WriteU16(c.A2 + 20u, (ushort)c.A0);
                g.WriteU16(c.A2 + 8u, (ushort)c.A0);
                g.WriteU16(c.A2 + 46u, (ushort)c.A1);
                g.WriteU16(c.A2 + 34u, (ushort)c.A1);
                g.WriteU16(c.A2 + 22u, (ushort)c.A1);
                g.WriteU16(c.A2 + 10u, (ushort)c.A1);
                g.WriteU8(c.A2 + 40u, 0);
                g.WriteU8(c.A2 + 28u, 0);
                g.WriteU8(c.A2 + 16u, 0);
                g.WriteU8(c.A2 + 4u, 0);
                g.WriteU8(c.A2 + 41u, 0);
                g.WriteU8(c.A2 + 29u, 0);
                g.WriteU8(c.A2 + 17u, 0);
                g.WriteU8(c.A2 + 5u, 0);
                g.WriteU8(c.A2 + 42u, 0);
                g.WriteU8(c.A2 + 30u, 0);
                g.WriteU8(c.A2 + 18u, 0);
                if (c.A3 != c.V0)
                {
                    g.WriteU8(c.A2 + 6u, 0);
                }
                else
                {
                    g.WriteU8(c.A2 + 6u, 0);
                    g.WriteU8(c.A2 + 42u, (byte)c.A0);
                    g.WriteU8(c.A2 + 30u, (byte)c.A0);
                    g.WriteU8(c.A2 + 18u, (byte)c.A0);
                    g.WriteU8(c.A2 + 6u, (byte)c.A0);
                    goto L_SetNamePrimColor;
                }
                g.WriteU8(c.A2 + 41u, (byte)c.A0);
                g.WriteU8(c.A2 + 29u, (byte)c.A0);
                g.WriteU8(c.A2 + 17u, (byte)c.A0);
                g.WriteU8(c.A2 + 5u, (byte)c.A0);
L_SetNamePrimColor:
                c.V0 = 509u;
                g.WriteU16(c.A2 + 38u, (ushort)c.V0);
                c.V0 = 17u;
L_SetPrimDrawMode:
                g.WriteU16(c.A2 + 50u, (ushort)c.V0);
                c.A2 = g.ReadU32(c.A2);
                c.A3 = c.A3 + 1u;
                c.V0 = (uint)((int)c.A3 < 3 ? 1 : 0);
            } while (c.V0 != 0u);
            // The step advances after a single call, and L_SetStep then falls into the shared
            // code.
            c.V0 = g.ReadU16(c.S1 + 44u);
            c.V0 = c.V0 + 1u;
            goto L_SetStep;
// Step 3. 3072 bytes of the buffer at 2148007936 - 4124 are cleared, one byte per pass, as A3 runs
// from 3071 down to -1. That is 192 * 16 bytes.
L_8019D4E8:
            c.S0 = 0u;
            c.S3 = 2148007936u;
            c.S3 = c.S3 - 4124u;
            c.V0 = c.S3;
            c.A0 = 2149056512u;
            c.A0 = g.ReadU32(c.A0 + 4720u);
            c.A3 = 3071u;
            g.WriteU16(c.SP + 40u, 0);
            while (true)
            {
                Interrupts.Poll(c, m);
                g.WriteU8(c.V0, 0);
                c.A3 = c.A3 - 1u;
                if ((int)c.A3 < 0)
                {
                    break;
                }
                c.V0 = c.V0 + 1u;
            }
            c.V0 = c.V0 + 1u;
            g.WriteU16(c.SP + 40u, 0);
            // Two strings are rendered back to back. The first is the one whose pointer is stored
            // at 2149056512 + 4720. At its 0 byte the pointer switches to the first word of the
            // item entry (the table at 2147745792 - 14256 plus id * 16), and the second 0 ends the
            // loop. Every other byte goes to BlitChar_dre with SP+40 in A1, the buffer in A2 and
            // 192 in A3, and the pointer it returns becomes the next A0.
            c.S2 = c.S4 << 4;
            while (true)
            {
                Interrupts.Poll(c, m);
                c.V0 = g.ReadU8(c.A0);
                if (c.V0 != 0u)
                {
                    c.A1 = c.SP + 40u;
                }
                else
                {
                    c.A1 = c.SP + 40u;
                    if (c.S0 != 0u)
                    {
                        c.S0 = 1u;
                        break;
                    }
                    c.S0 = 1u;
                    c.V0 = 2147745792u;
                    c.V0 = g.ReadU32(c.V0 - 14256u);
                    c.V0 = c.S2 + c.V0;
                    c.A0 = g.ReadU32(c.V0);
                    continue;
                }
                c.A2 = c.S3;
                c.A3 = 192u;
                c.RA = 2149176672u;
                SoTN_dre.BlitChar_dre(c, m);
                c.A0 = c.V0;
            }
            // LoadTPage gets the buffer, 0 in A1..A3, and 256, 384 and 16 at SP+16..SP+24. Then
            // +124 = 0, +126 takes the halfword at SP+40, which was zeroed before the loop and
            // passed to each BlitChar_dre call, and the step advances.
            c.A0 = c.S3;
            c.A1 = 0u;
            c.A2 = 0u;
            c.A3 = 0u;
            c.V0 = 256u;
            g.WriteU32(c.SP + 16u, c.V0);
            c.V0 = 384u;
            g.WriteU32(c.SP + 20u, c.V0);
            c.V0 = 16u;
            g.WriteU32(c.SP + 24u, c.V0);
            c.RA = 2149176724u;
            SoTN_main.LoadTPage(c, m);
            c.V0 = g.ReadU16(c.S1 + 44u);
            g.WriteU16(c.S1 + 124u, 0);
            c.V1 = g.ReadU16(c.SP + 40u);
            c.V0 = c.V0 + 1u;
            g.WriteU16(c.S1 + 126u, (ushort)c.V1);
            g.WriteU16(c.S1 + 44u, (ushort)c.V0);
            goto L_8019D938;
// Step 4 opens records 1 and 2 over 8 calls; the walk starts at the link stored in record 0. Per
// call, record 1 moves its top y up 4, its bottom down 2 and +32/+44 out by 3. Record 2 moves its
// top up 2, its bottom down 4 and +8/+20 out by 3. From (128, 167), after 8 calls record 1 spans y
// 135..183 and record 2 spans y 151..199, with those x values at 104 and 152.
L_8019D5B0:
            c.V1 = g.ReadU32(c.S1 + 100u);
            c.A3 = 0u;
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.At = 2148007936u;
            c.At = c.At + c.V0;
            c.A2 = g.ReadU32(c.At + 28652u);
            do
            {
                Interrupts.Poll(c, m);
                if (c.A3 == 0u)
                {
                    c.A0 = g.ReadU16(c.A2 + 22u);
                    c.A1 = g.ReadU16(c.A2 + 46u);
                    c.V0 = g.ReadU16(c.A2 + 32u);
                    c.V1 = g.ReadU16(c.A2 + 44u);
                    c.A0 = c.A0 - 4u;
                    c.A1 = c.A1 + 2u;
                    c.V0 = c.V0 - 3u;
                    c.V1 = c.V1 + 3u;
                    g.WriteU16(c.A2 + 32u, (ushort)c.V0);
                    g.WriteU16(c.A2 + 44u, (ushort)c.V1);
                }
                else
                {
                    c.A0 = g.ReadU16(c.A2 + 22u);
                    c.A1 = g.ReadU16(c.A2 + 46u);
                    c.V0 = g.ReadU16(c.A2 + 8u);
                    c.V1 = g.ReadU16(c.A2 + 20u);
                    c.A0 = c.A0 - 2u;
                    c.A1 = c.A1 + 4u;
                    c.V0 = c.V0 - 3u;
                    c.V1 = c.V1 + 3u;
                    g.WriteU16(c.A2 + 8u, (ushort)c.V0);
                    g.WriteU16(c.A2 + 20u, (ushort)c.V1);
                }
                g.WriteU16(c.A2 + 22u, (ushort)c.A0);
                g.WriteU16(c.A2 + 10u, (ushort)c.A0);
                g.WriteU16(c.A2 + 46u, (ushort)c.A1);
                g.WriteU16(c.A2 + 34u, (ushort)c.A1);
                c.A2 = g.ReadU32(c.A2);
                c.A3 = c.A3 + 1u;
                c.V0 = (uint)((int)c.A3 < 2 ? 1 : 0);
            } while (c.V0 != 0u);
            goto L_AdvanceExpand;
// Step 5, call n, with n = +124 in 0..7. A0 = 120n / 7 truncated: multiplying by 0x92492493,
// adding A0 to the high word, shifting right 2 and subtracting A0's sign bit gives that quotient,
// so n = 1 gives 17 and n = 7 gives 120. T1 = 128 - 12(n + 1) and T0 = 128 + 12(n + 1).
L_8019D660:
            c.A3 = 0u;
            c.A2 = 2454257664u;
            c.A1 = g.ReadU16(c.S1 + 124u);
            c.A2 = c.A2 | 9363u;
            c.V0 = c.A1 + 1u;
            c.V1 = c.V0 << 1;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.A0 = c.A1 << 4;
            c.A0 = c.A0 - c.A1;
            c.A0 = c.A0 << 3;
            long scaleProduct = (long)(int)c.A0 * (long)(int)c.A2;
            c.LO = (uint)scaleProduct;
            c.HI = (uint)(scaleProduct >> 32);
            c.V0 = 128u;
            c.T1 = c.V0 - c.V1;
            c.T0 = c.V1 + 128u;
            c.V1 = g.ReadU32(c.S1 + 100u);
            c.A1 = c.A1 << 1;
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.At = 2148007936u;
            c.At = c.At + c.V0;
            c.A2 = g.ReadU32(c.At + 28652u);
            c.V0 = c.HI;
            c.V0 = c.V0 + c.A0;
            c.V0 = (uint)((int)c.V0 >> 2);
            c.A0 = (uint)((int)c.A0 >> 31);
            c.A0 = c.V0 - c.A0;
            do
            {
                Interrupts.Poll(c, m);
                if (c.A3 != 0u)
                {
                    c.V0 = c.A0 + 104u;
                }
                else
                {
                    // Record 1 takes the first pass: +8 = T0, +20 = T1, +32 = A0 + 104 and +44 =
                    // 152 - A0. Its top y is 167 plus the halfword at 2149056512 + 4740 + 2n, and
                    // its bottom is 167 plus the halfword at + 4724 + 2n. At n = 0 the four x
                    // values are 140, 116, 104 and 152. At n = 7 they are 224, 32, 224 and 32.
                    c.V0 = c.A0 + 104u;
                    g.WriteU16(c.A2 + 32u, (ushort)c.V0);
                    c.V0 = 152u;
                    c.V0 = c.V0 - c.A0;
                    g.WriteU16(c.A2 + 20u, (ushort)c.T1);
                    g.WriteU16(c.A2 + 8u, (ushort)c.T0);
                    g.WriteU16(c.A2 + 44u, (ushort)c.V0);
                    c.At = 2149056512u;
                    c.At = c.At + c.A1;
                    c.V0 = g.ReadU16(c.At + 4740u);
                    c.V0 = c.V0 + 167u;
                    g.WriteU16(c.A2 + 22u, (ushort)c.V0);
                    g.WriteU16(c.A2 + 10u, (ushort)c.V0);
                    // Each pass also lowers one colour byte by 16: record 1's +42/+30 and later
                    // records' +17/+5. Record 1's 128 from step 2 therefore reaches 0 after 8
                    // calls.
                    c.V0 = g.ReadU8(c.A2 + 42u);
                    c.At = 2149056512u;
                    c.At = c.At + c.A1;
                    c.V1 = g.ReadU16(c.At + 4724u);
                    c.V0 = c.V0 - 16u;
                    c.V1 = c.V1 + 167u;
                    g.WriteU8(c.A2 + 42u, (byte)c.V0);
                    g.WriteU8(c.A2 + 30u, (byte)c.V0);
                    goto L_SetPrimBottom;
                }
                // Later passes swap the pairs (+8 = A0 + 104, +20 = 152 - A0, +32 = T0, +44 = T1)
                // and use the tables at + 4756 and + 4772. The loop runs three times, so record 3
                // is set the same way as record 2.
                g.WriteU16(c.A2 + 8u, (ushort)c.V0);
                c.V0 = 152u;
                c.V0 = c.V0 - c.A0;
                g.WriteU16(c.A2 + 20u, (ushort)c.V0);
                g.WriteU16(c.A2 + 44u, (ushort)c.T1);
                g.WriteU16(c.A2 + 32u, (ushort)c.T0);
                c.At = 2149056512u;
                c.At = c.At + c.A1;
                c.V0 = g.ReadU16(c.At + 4756u);
                c.V0 = c.V0 + 167u;
                g.WriteU16(c.A2 + 22u, (ushort)c.V0);
                g.WriteU16(c.A2 + 10u, (ushort)c.V0);
                c.V0 = g.ReadU8(c.A2 + 17u);
                c.At = 2149056512u;
                c.At = c.At + c.A1;
                c.V1 = g.ReadU16(c.At + 4772u);
                c.V0 = c.V0 - 16u;
                c.V1 = c.V1 + 167u;
                g.WriteU8(c.A2 + 17u, (byte)c.V0);
                g.WriteU8(c.A2 + 5u, (byte)c.V0);
L_SetPrimBottom:
                g.WriteU16(c.A2 + 46u, (ushort)c.V1);
                g.WriteU16(c.A2 + 34u, (ushort)c.V1);
                c.A2 = g.ReadU32(c.A2);
                c.A3 = c.A3 + 1u;
                c.V0 = (uint)((int)c.A3 < 3 ? 1 : 0);
            } while (c.V0 != 0u);
// Shared by steps 4 and 5. +124 counts calls, and at 8 it goes back to 0 and the step advances.
// Before that, the shared code runs and the same step repeats next call.
L_AdvanceExpand:
            c.V0 = g.ReadU16(c.S1 + 124u);
            c.V1 = 8u;
            c.V0 = c.V0 + 1u;
            g.WriteU16(c.S1 + 124u, (ushort)c.V0);
            c.V0 = c.V0 & 65535u;
            if (c.V0 != c.V1)
            {
                goto L_8019D938;
            }
            c.V0 = g.ReadU16(c.S1 + 44u);
            g.WriteU16(c.S1 + 124u, 0);
            c.V0 = c.V0 + 1u;
L_SetStep:
            g.WriteU16(c.S1 + 44u, (ushort)c.V0);
            goto L_8019D938;
// Step 6. Record 0 gets +50 = 0 and x = 128 - +126, so a +126 of 40 gives 88. +124 counts up from
// 0, and the entity is destroyed on the call that makes it 97.
L_8019D7D8:
            c.V1 = g.ReadU32(c.S1 + 100u);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936u;
            c.V1 = c.V1 + 28652u;
            c.A2 = c.V0 + c.V1;
            c.V1 = g.ReadU16(c.S1 + 126u);
            c.V0 = 128u;
            g.WriteU16(c.A2 + 50u, 0);
            c.V0 = c.V0 - c.V1;
            g.WriteU16(c.A2 + 8u, (ushort)c.V0);
            c.V0 = g.ReadU16(c.S1 + 124u);
            c.V0 = c.V0 + 1u;
            g.WriteU16(c.S1 + 124u, (ushort)c.V0);
            c.V0 = g.ReadU16(c.S1 + 124u);
            c.V0 = (uint)(c.V0 < 97u ? 1 : 0);
            if (c.V0 != 0u)
            {
                goto L_8019D938;
            }
// Reached from step 0's flag test and from step 6. DestroyEntity_dre runs on the entity, and the
// method exits.
L_Destroy:
            c.A0 = c.S1;
            c.RA = 2149177408u;
            SoTN_dre.DestroyEntity_dre(c, m);
            goto L_Exit;
// Sparkle setup for the free record in A2. It gets the window U 0..16 by V 80..96, +14 = 433 and
// +26 = 26. Its centre is entity x (+2) and y (+6) plus the halfwords at 2149056512 + 4788 and +
// 4804, indexed by (+130 & 7). Its corners sit 6 either side of the centre, giving a 12 by 12
// quad. All colour bytes become 128, the age byte +19 starts at 0, and +50 = 55 marks the record
// in use.
L_SparklePrim:
            Interrupts.Poll(c, m);
            c.V0 = 26u;
            g.WriteU16(c.A2 + 26u, (ushort)c.V0);
            c.V0 = 433u;
            g.WriteU16(c.A2 + 14u, (ushort)c.V0);
            c.V0 = 16u;
            g.WriteU8(c.A2 + 48u, (byte)c.V0);
            g.WriteU8(c.A2 + 24u, (byte)c.V0);
            c.V0 = 80u;
            g.WriteU8(c.A2 + 25u, (byte)c.V0);
            g.WriteU8(c.A2 + 13u, (byte)c.V0);
            c.V0 = 96u;
            g.WriteU8(c.A2 + 36u, 0);
            g.WriteU8(c.A2 + 12u, 0);
            g.WriteU8(c.A2 + 49u, (byte)c.V0);
            g.WriteU8(c.A2 + 37u, (byte)c.V0);
            c.V1 = g.ReadU16(c.S1 + 130u);
            c.S0 = g.ReadU16(c.S1 + 2u);
            c.V1 = c.V1 & 7u;
            c.V1 = c.V1 << 1;
            c.At = 2149056512u;
            c.At = c.At + c.V1;
            c.V0 = g.ReadU16(c.At + 4788u);
            c.V0 = c.S0 + c.V0;
            c.A0 = c.V0 - 6u;
            c.V0 = c.V0 + 6u;
            g.WriteU16(c.A2 + 32u, (ushort)c.A0);
            g.WriteU16(c.A2 + 8u, (ushort)c.A0);
            g.WriteU16(c.A2 + 44u, (ushort)c.V0);
            g.WriteU16(c.A2 + 20u, (ushort)c.V0);
            c.S0 = g.ReadU16(c.S1 + 6u);
            c.At = 2149056512u;
            c.At = c.At + c.V1;
            c.V1 = g.ReadU16(c.At + 4804u);
            c.V0 = 128u;
            g.WriteU8(c.A2 + 40u, (byte)c.V0);
            g.WriteU8(c.A2 + 28u, (byte)c.V0);
            g.WriteU8(c.A2 + 16u, (byte)c.V0);
            g.WriteU8(c.A2 + 4u, (byte)c.V0);
            g.WriteU8(c.A2 + 41u, (byte)c.V0);
            g.WriteU8(c.A2 + 29u, (byte)c.V0);
            g.WriteU8(c.A2 + 17u, (byte)c.V0);
            g.WriteU8(c.A2 + 5u, (byte)c.V0);
            g.WriteU8(c.A2 + 42u, (byte)c.V0);
            g.WriteU8(c.A2 + 30u, (byte)c.V0);
            c.V1 = c.S0 + c.V1;
            c.A0 = c.V1 - 6u;
            c.V1 = c.V1 + 6u;
            g.WriteU16(c.A2 + 22u, (ushort)c.A0);
            g.WriteU16(c.A2 + 10u, (ushort)c.A0);
            g.WriteU16(c.A2 + 46u, (ushort)c.V1);
            g.WriteU16(c.A2 + 34u, (ushort)c.V1);
            g.WriteU8(c.A2 + 18u, (byte)c.V0);
            g.WriteU8(c.A2 + 6u, (byte)c.V0);
            c.V0 = 127u;
            g.WriteU16(c.A2 + 38u, (ushort)c.V0);
            c.V0 = 55u;
            g.WriteU8(c.A2 + 19u, 0);
            g.WriteU16(c.A2 + 50u, (ushort)c.V0);
            goto L_ResetSparkleTimer;
// Shared code after each step. Only steps 0 and 1 call BlinkItem_dre, with A1 = the halfword at
// 2147745792 - 13928, and only they may spawn a sparkle. Higher steps only age the existing
// sparkles.
L_8019D938:
            c.V0 = g.ReadU16(c.S1 + 44u);
            c.V0 = (uint)(c.V0 < 2u ? 1 : 0);
            if (c.V0 == 0u)
            {
                goto L_AnimateSparkles;
            }
            c.A1 = 2147745792u;
            c.A1 = g.ReadU16(c.A1 - 13928u);
            c.A0 = c.S1;
            c.RA = 2149177692u;
            SoTN_dre.BlinkItem_dre(c, m);
            // Sparkle records start at record 3, because three link reads from the slot's own
            // record skip records 0..2.
            c.V0 = g.ReadU32(c.S1 + 100u);
            c.A3 = 2u;
            c.V1 = c.V0 << 1;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V0 = 2148007936u;
            c.V0 = c.V0 + 28652u;
            c.A2 = c.V1 + c.V0;
            do
            {
                Interrupts.Poll(c, m);
                c.A2 = g.ReadU32(c.A2);
                c.A3 = c.A3 - 1u;
            } while ((int)c.A3 >= 0);
            // +128 is a spawn timer. While it is non-zero it is decremented. At 0, the first of
            // records 3..6 with +50 = 8 gets a sparkle, and then, whether or not a record was
            // free, +128 = 4 and +130 moves on. A sparkle is therefore tried every fifth call, and
            // the offset index cycles through 8 positions.
            c.V0 = g.ReadU16(c.S1 + 128u);
            if (c.V0 != 0u)
            {
                c.A3 = 0u;
                goto L_DecSparkleTimer;
            }
            c.A3 = 0u;
            c.V1 = 8u;
            do
            {
                Interrupts.Poll(c, m);
                c.V0 = g.ReadU16(c.A2 + 50u);
                if (c.V0 == c.V1)
                {
                    c.A3 = c.A3 + 1u;
                    goto L_SparklePrim;
                }
                c.A3 = c.A3 + 1u;
                c.A2 = g.ReadU32(c.A2);
                c.V0 = (uint)((int)c.A3 < 4 ? 1 : 0);
            } while (c.V0 != 0u);
L_ResetSparkleTimer:
            c.V0 = g.ReadU16(c.S1 + 130u);
            c.V1 = 4u;
            g.WriteU16(c.S1 + 128u, (ushort)c.V1);
            c.V0 = c.V0 + 1u;
            g.WriteU16(c.S1 + 130u, (ushort)c.V0);
            goto L_AnimateSparkles;
L_DecSparkleTimer:
            c.V0 = g.ReadU16(c.S1 + 128u);
            c.V0 = c.V0 - 1u;
            g.WriteU16(c.S1 + 128u, (ushort)c.V0);
// Ages every record from record 3 to the end of the chain whose +50 is not 8.
L_AnimateSparkles:
            c.V0 = g.ReadU32(c.S1 + 100u);
            c.A3 = 2u;
            c.V1 = c.V0 << 1;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V0 = 2148007936u;
            c.V0 = c.V0 + 28652u;
            c.A2 = c.V1 + c.V0;
            do
            {
                Interrupts.Poll(c, m);
                c.A2 = g.ReadU32(c.A2);
                c.A3 = c.A3 - 1u;
            } while ((int)c.A3 >= 0);
            if (c.A2 == 0u)
            {
                c.A3 = 8u;
            }
            else
            {
                c.A3 = 8u;
                do
                {
                    Interrupts.Poll(c, m);
                    c.V0 = g.ReadU16(c.A2 + 50u);
                    // On calls where the age +19 & 3 is non-zero, +22 and +46 drop by 1 while +10
                    // and +34 take their old values. On every fourth call, +46/+34 drop by 2, +32
                    // rises by 1 and +44 falls by 1, and +8 and +20 take the old +32 and +44.
                    if (c.V0 != c.A3)
                    {
                        c.V0 = g.ReadU8(c.A2 + 19u);
                        c.V0 = c.V0 & 3u;
                        if (c.V0 != 0u)
                        {
                            c.V1 = g.ReadU16(c.A2 + 22u);
                            c.A0 = g.ReadU16(c.A2 + 46u);
                            c.V0 = c.V1 - 1u;
                            g.WriteU16(c.A2 + 22u, (ushort)c.V0);
                            c.V0 = c.A0 - 1u;
                            g.WriteU16(c.A2 + 10u, (ushort)c.V1);
                            g.WriteU16(c.A2 + 46u, (ushort)c.V0);
                            g.WriteU16(c.A2 + 34u, (ushort)c.A0);
                        }
                        else
                        {
                            c.V0 = g.ReadU16(c.A2 + 46u);
                            c.V1 = g.ReadU16(c.A2 + 32u);
                            c.A0 = g.ReadU16(c.A2 + 44u);
                            c.V0 = c.V0 - 2u;
                            g.WriteU16(c.A2 + 46u, (ushort)c.V0);
                            g.WriteU16(c.A2 + 34u, (ushort)c.V0);
                            c.V0 = c.V1 + 1u;
                            g.WriteU16(c.A2 + 32u, (ushort)c.V0);
                            c.V0 = c.A0 - 1u;
                            g.WriteU16(c.A2 + 8u, (ushort)c.V1);
                            g.WriteU16(c.A2 + 44u, (ushort)c.V0);
                            g.WriteU16(c.A2 + 20u, (ushort)c.A0);
                        }
                        // Every colour group's three bytes drop by 6 per call, using +40, +41 and
                        // +42 as the sources, and the age +19 goes up by 1. The call that brings
                        // the age to 17 sets +50 = 8, so a sparkle lasts 17 calls and its colour
                        // ends at 128 - 17 * 6 = 26.
                        c.V1 = g.ReadU8(c.A2 + 40u);
                        c.A0 = g.ReadU8(c.A2 + 41u);
                        c.V0 = g.ReadU8(c.A2 + 19u);
                        c.V1 = c.V1 - 6u;
                        c.V0 = c.V0 + 1u;
                        g.WriteU8(c.A2 + 19u, (byte)c.V0);
                        c.V0 = g.ReadU8(c.A2 + 42u);
                        c.A1 = g.ReadU8(c.A2 + 19u);
                        c.A0 = c.A0 - 6u;
                        g.WriteU8(c.A2 + 40u, (byte)c.V1);
                        g.WriteU8(c.A2 + 28u, (byte)c.V1);
                        g.WriteU8(c.A2 + 16u, (byte)c.V1);
                        g.WriteU8(c.A2 + 4u, (byte)c.V1);
                        g.WriteU8(c.A2 + 41u, (byte)c.A0);
                        g.WriteU8(c.A2 + 29u, (byte)c.A0);
                        g.WriteU8(c.A2 + 17u, (byte)c.A0);
                        g.WriteU8(c.A2 + 5u, (byte)c.A0);
                        c.V0 = c.V0 - 6u;
                        c.A1 = (uint)(c.A1 < 17u ? 1 : 0);
                        g.WriteU8(c.A2 + 42u, (byte)c.V0);
                        g.WriteU8(c.A2 + 30u, (byte)c.V0);
                        g.WriteU8(c.A2 + 18u, (byte)c.V0);
                        if (c.A1 != 0u)
                        {
                            g.WriteU8(c.A2 + 6u, (byte)c.V0);
                        }
                        else
                        {
                            g.WriteU8(c.A2 + 6u, (byte)c.V0);
                            g.WriteU16(c.A2 + 50u, (ushort)c.A3);
                        }
                    }
                    c.A2 = g.ReadU32(c.A2);
                } while (c.A2 != 0u);
            }
L_Exit:
            c.RA = g.ReadU32(c.SP + 72u);
            c.S5 = g.ReadU32(c.SP + 68u);
            c.S4 = g.ReadU32(c.SP + 64u);
            c.S3 = g.ReadU32(c.SP + 60u);
            c.S2 = g.ReadU32(c.SP + 56u);
            c.S1 = g.ReadU32(c.SP + 52u);
            c.S0 = g.ReadU32(c.SP + 48u);
            c.SP = c.SP + 80u;
            return;
// These labels repeat EntityMessageBox_dre's steps, reading +44, +48, +52, +100 and +124..+134
// relative to S0 and leaving through L_BoxExit.
L_8019DCB4:
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 1124u;
            c.RA = 2149178564u;
            SoTN_dre.InitializeEntity_dre(c, m);
            c.V1 = 65536u;
            c.V0 = g.ReadU32(c.S0 + 52u);
            c.A0 = g.ReadU16(c.S0 + 48u);
            c.V0 = c.V0 | c.V1;
            c.V1 = 134217728u;
            c.V0 = c.V0 ^ c.V1;
            if (c.A0 != 0u)
            {
                g.WriteU32(c.S0 + 52u, c.V0);
            }
            else
            {
                g.WriteU32(c.S0 + 52u, c.V0);
                c.V0 = 96u;
                g.WriteU16(c.S0 + 48u, (ushort)c.V0);
            }
            c.A0 = 4u;
            c.V0 = 2147745792u;
            c.V0 = g.ReadU32(c.V0 - 14408u);
            c.A1 = 3u;
            c.RA = 2149178628u;
            Dispatcher.Call(c, m, c.V0);
            // Sign-extends the 16-bit result. A result of -1 writes 0 to S0 +44 and leaves.
            c.V0 = c.V0 << 16;
            c.A0 = (uint)((int)c.V0 >> 16);
            c.V0 = uint.MaxValue;
            if (c.A0 != c.V0)
            {
                c.V0 = c.A0 << 1;
            }
            else
            {
                c.V0 = c.A0 << 1;
                g.WriteU16(c.S0 + 44u, 0);
                goto L_BoxExit;
            }
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936u;
            c.V1 = c.V1 + 28652u;
            c.A1 = c.V0 + c.V1;
            c.V0 = g.ReadU32(c.S0 + 52u);
            c.V1 = 8388608u;
            g.WriteU32(c.S0 + 100u, c.A0);
            c.V0 = c.V0 | c.V1;
            if (c.A1 == 0u)
            {
                g.WriteU32(c.S0 + 52u, c.V0);
            }
            else
            {
                g.WriteU32(c.S0 + 52u, c.V0);
                c.V0 = 8u;
                do
                {
                    Interrupts.Poll(c, m);
                    g.WriteU16(c.A1 + 50u, (ushort)c.V0);
                    c.A1 = g.ReadU32(c.A1);
                } while (c.A1 != 0u);
            }
            c.A0 = g.ReadU32(c.S0 + 124u);
            c.V0 = g.ReadU8(c.A0);
            g.WriteU16(c.S0 + 128u, (ushort)c.V0);
            c.V0 = g.ReadU32(c.S0 + 124u);
            c.V1 = g.ReadU8(c.A0 + 1u);
            c.V0 = c.V0 + 2u;
            g.WriteU32(c.S0 + 124u, c.V0);
            g.WriteU16(c.S0 + 130u, (ushort)c.V1);
            goto L_BoxExit;
L_8019DD98:
            c.A0 = c.SP + 32u;
            c.A1 = 0u;
            c.A2 = 0u;
            c.V0 = 384u;
            g.WriteU16(c.SP + 34u, (ushort)c.V0);
            c.V0 = 64u;
            g.WriteU16(c.SP + 32u, 0);
            g.WriteU16(c.SP + 36u, (ushort)c.V0);
            c.V0 = g.ReadU16(c.S0 + 130u);
            c.A3 = 0u;
            g.WriteU16(c.SP + 38u, (ushort)c.V0);
            c.RA = 2149178824u;
            DialogueGlyphs.Clear(c, g);
            c.V1 = g.ReadU32(c.S0 + 100u);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936u;
            c.V1 = c.V1 + 28652u;
            c.A1 = c.V0 + c.V1;
            if (c.A1 == 0u)
            {
                c.A2 = 0u;
            }
            else
            {
                c.A2 = 0u;
                c.A0 = 128u;
                while (true)
                {
                    Interrupts.Poll(c, m);
                    if (c.A2 != 0u)
                    {
                        c.V0 = 3u;
                    }
                    else
                    {
                        c.V0 = 3u;
                        c.V0 = 6u;
                        g.WriteU8(c.A1 + 7u, (byte)c.V0);
                        c.V0 = 16u;
                        g.WriteU16(c.A1 + 26u, (ushort)c.V0);
                        c.V0 = g.ReadU16(c.S0 + 128u);
                        c.V1 = g.ReadU16(c.S0 + 2u);
                        c.V0 = c.V0 >> 1;
                        c.V1 = c.V1 - c.V0;
                        g.WriteU16(c.A1 + 8u, (ushort)c.V1);
                        c.V0 = g.ReadU16(c.S0 + 130u);
                        c.V1 = g.ReadU16(c.S0 + 6u);
                        g.WriteU8(c.A1 + 12u, 0);
                        g.WriteU8(c.A1 + 13u, (byte)c.A0);
                        c.V0 = c.V0 >> 1;
                        c.V1 = c.V1 - c.V0;
                        g.WriteU16(c.A1 + 10u, (ushort)c.V1);
                        c.V0 = g.ReadU8(c.S0 + 128u);
                        g.WriteU8(c.A1 + 24u, (byte)c.V0);
                        c.V1 = g.ReadU8(c.S0 + 130u);
                        c.V0 = 417u;
                        g.WriteU16(c.A1 + 14u, (ushort)c.V0);
                        c.V0 = 509u;
                        g.WriteU16(c.A1 + 38u, (ushort)c.V0);
                        c.V0 = 8u;
                        g.WriteU16(c.A1 + 50u, (ushort)c.V0);
                        g.WriteU8(c.A1 + 25u, (byte)c.V1);
                        goto L_NextBoxPrim;
                    }
                    g.WriteU8(c.A1 + 7u, (byte)c.V0);
                    c.V1 = g.ReadU16(c.S0 + 128u);
                    c.V0 = g.ReadU16(c.S0 + 2u);
                    c.V1 = c.V1 >> 1;
                    c.V0 = c.V0 - c.V1;
                    c.V0 = c.V0 - 4u;
                    g.WriteU16(c.A1 + 32u, (ushort)c.V0);
                    g.WriteU16(c.A1 + 8u, (ushort)c.V0);
                    c.V1 = g.ReadU16(c.S0 + 128u);
                    c.V0 = g.ReadU16(c.S0 + 2u);
                    g.WriteU8(c.A1 + 40u, 0);
                    g.WriteU8(c.A1 + 28u, 0);
                    g.WriteU8(c.A1 + 16u, 0);
                    g.WriteU8(c.A1 + 4u, 0);
                    g.WriteU8(c.A1 + 41u, 0);
                    g.WriteU8(c.A1 + 29u, 0);
                    g.WriteU8(c.A1 + 17u, 0);
                    g.WriteU8(c.A1 + 5u, 0);
                    g.WriteU8(c.A1 + 42u, 0);
                    g.WriteU8(c.A1 + 30u, 0);
                    g.WriteU8(c.A1 + 18u, 0);
                    g.WriteU8(c.A1 + 6u, 0);
                    c.V1 = c.V1 >> 1;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 + 4u;
                    g.WriteU16(c.A1 + 44u, (ushort)c.V0);
                    g.WriteU16(c.A1 + 20u, (ushort)c.V0);
                    c.V0 = 1u;
                    if (c.A2 == c.V0)
                    {
                        c.V1 = g.ReadU16(c.S0 + 130u);
                        c.V0 = g.ReadU16(c.S0 + 6u);
                        g.WriteU8(c.A1 + 42u, (byte)c.A0);
                        g.WriteU8(c.A1 + 30u, (byte)c.A0);
                        g.WriteU8(c.A1 + 18u, (byte)c.A0);
                        g.WriteU8(c.A1 + 6u, (byte)c.A0);
                        c.V1 = c.V1 >> 1;
                        c.V0 = c.V0 - c.V1;
                        c.V0 = c.V0 - 4u;
                    }
                    else
                    {
                        c.V1 = g.ReadU16(c.S0 + 130u);
                        c.V0 = g.ReadU16(c.S0 + 6u);
                        g.WriteU8(c.A1 + 41u, (byte)c.A0);
                        g.WriteU8(c.A1 + 29u, (byte)c.A0);
                        g.WriteU8(c.A1 + 17u, (byte)c.A0);
                        g.WriteU8(c.A1 + 5u, (byte)c.A0);
                        c.V1 = c.V1 >> 1;
                        c.V0 = c.V0 + c.V1;
                        c.V0 = c.V0 + 4u;
                    }
                    g.WriteU16(c.A1 + 46u, (ushort)c.V0);
                    g.WriteU16(c.A1 + 34u, (ushort)c.V0);
                    g.WriteU16(c.A1 + 22u, (ushort)c.V0);
                    g.WriteU16(c.A1 + 10u, (ushort)c.V0);
                    c.V0 = 508u;
                    g.WriteU16(c.A1 + 38u, (ushort)c.V0);
                    c.V0 = 17u;
                    g.WriteU16(c.A1 + 50u, (ushort)c.V0);
L_NextBoxPrim:
                    c.A1 = g.ReadU32(c.A1);
                    if (c.A1 == 0u)
                    {
                        break;
                    }
                    c.A2 = c.A2 + 1u;
                }
                c.A2 = c.A2 + 1u;
            }
            c.V0 = g.ReadU16(c.S0 + 44u);
            c.V0 = c.V0 + 1u;
            goto L_BoxSetStep;
L_8019DF74:
            c.V0 = g.ReadU16(c.S0 + 128u);
            c.V1 = g.ReadU16(c.S0 + 130u);
            c.V0 = c.V0 >> 1;
            // Buffer length = (+128 / 2) * +130, multiplied signed, so 64 and 32 give 1024 bytes.
            long areaProduct = (long)(int)c.V0 * (long)(int)c.V1;
            c.LO = (uint)areaProduct;
            c.HI = (uint)(areaProduct >> 32);
            c.S2 = 2148007936u;
            c.S2 = c.S2 - 4124u;
            c.S1 = c.S2;
            c.A0 = g.ReadU32(c.S0 + 124u);
            c.A2 = 0u;
            c.V0 = c.LO;
            if ((int)c.V0 <= 0)
            {
                g.WriteU16(c.SP + 40u, 0);
            }
            else
            {
                g.WriteU16(c.SP + 40u, 0);
                while (true)
                {
                    Interrupts.Poll(c, m);
                    g.WriteU8(c.S1, 0);
                    c.V0 = g.ReadU16(c.S0 + 128u);
                    c.V1 = g.ReadU16(c.S0 + 130u);
                    c.V0 = c.V0 >> 1;
                    long clearProduct = (long)(int)c.V0 * (long)(int)c.V1;
                    c.LO = (uint)clearProduct;
                    c.HI = (uint)(clearProduct >> 32);
                    c.A2 = c.A2 + 1u;
                    c.V0 = c.LO;
                    c.V0 = (uint)((int)c.A2 < (int)c.V0 ? 1 : 0);
                    if (c.V0 == 0u)
                    {
                        break;
                    }
                    c.S1 = c.S1 + 1u;
                }
                c.S1 = c.S1 + 1u;
                c.S1 = c.S2;
            }
            c.S3 = 1u;
            while (true)
            {
                Interrupts.Poll(c, m);
                c.V0 = g.ReadU8(c.A0);
                if (c.V0 == 0u)
                {
                    c.A1 = 0u;
                    break;
                }
                c.A1 = 0u;
                if (c.V0 != c.S3)
                {
                    c.A1 = c.SP + 40u;
                }
                else
                {
                    c.A1 = c.SP + 40u;
                    c.V0 = g.ReadU16(c.S0 + 128u);
                    c.A0 = c.A0 + 1u;
                    g.WriteU16(c.SP + 40u, 0);
                    // Byte 1 sets the destination to buffer + +128 * 8 and moves the text pointer
                    // past the byte.
                    c.V0 = c.V0 << 3;
                    c.S1 = c.S2 + c.V0;
                    continue;
                }
                c.A3 = g.ReadU16(c.S0 + 128u);
                c.A2 = c.S1;
                c.A3 = c.A3 >> 1;
                c.RA = 2149179412u;
                SoTN_dre.BlitChar_dre(c, m);
                c.A0 = c.V0;
            }
            c.A0 = c.S2;
            c.V0 = 384u;
            g.WriteU32(c.SP + 16u, c.V0);
            c.V0 = g.ReadU16(c.S0 + 128u);
            c.A2 = 0u;
            g.WriteU32(c.SP + 20u, c.V0);
            c.V0 = g.ReadU16(c.S0 + 130u);
            c.A3 = 0u;
            g.WriteU32(c.SP + 24u, c.V0);
            c.RA = 2149179460u;
            SoTN_main.LoadTPage(c, m);
            goto L_BoxNextStep;
L_8019E04C:
            c.V0 = g.ReadU16(c.S0 + 134u);
            c.V1 = g.ReadU32(c.S0 + 100u);
            c.V0 = c.V0 + 1u;
            g.WriteU16(c.S0 + 134u, (ushort)c.V0);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.At = 2148007936u;
            c.At = c.At + c.V0;
            c.A1 = g.ReadU32(c.At + 28652u);
            if (c.A1 == 0u)
            {
                c.A2 = 0u;
            }
            else
            {
                c.A2 = 0u;
                while (true)
                {
                    Interrupts.Poll(c, m);
                    if (c.A2 == 0u)
                    {
                        c.V0 = g.ReadU16(c.S0 + 130u);
                        c.V1 = g.ReadU16(c.S0 + 134u);
                        c.V0 = c.V0 + 8u;
                        // Offset = (+130 + 8) * +134 / 8, rounded toward zero, so 32 and 8 give
                        // 40.
                        long bottomProduct = (long)(int)c.V0 * (long)(int)c.V1;
                        c.LO = (uint)bottomProduct;
                        c.HI = (uint)(bottomProduct >> 32);
                        c.V0 = c.LO;
                        if ((int)c.V0 < 0)
                        {
                            c.V0 = c.V0 + 7u;
                        }
                        c.V0 = (uint)((int)c.V0 >> 3);
                        c.V1 = g.ReadU16(c.A1 + 10u);
                        c.A0 = g.ReadU8(c.A1 + 18u);
                        c.V1 = c.V1 + c.V0;
                        c.A0 = c.A0 - 16u;
                        g.WriteU16(c.A1 + 46u, (ushort)c.V1);
                        g.WriteU16(c.A1 + 34u, (ushort)c.V1);
                        g.WriteU8(c.A1 + 18u, (byte)c.A0);
                        g.WriteU8(c.A1 + 6u, (byte)c.A0);
                    }
                    else
                    {
                        c.V0 = g.ReadU16(c.S0 + 130u);
                        c.V1 = g.ReadU16(c.S0 + 134u);
                        c.V0 = c.V0 + 8u;
                        long topProduct = (long)(int)c.V0 * (long)(int)c.V1;
                        c.LO = (uint)topProduct;
                        c.HI = (uint)(topProduct >> 32);
                        c.V0 = c.LO;
                        if ((int)c.V0 < 0)
                        {
                            c.V0 = c.V0 + 7u;
                        }
                        c.V0 = (uint)((int)c.V0 >> 3);
                        c.V1 = g.ReadU16(c.A1 + 34u);
                        c.A0 = g.ReadU8(c.A1 + 41u);
                        c.V1 = c.V1 - c.V0;
                        c.A0 = c.A0 - 16u;
                        g.WriteU16(c.A1 + 22u, (ushort)c.V1);
                        g.WriteU16(c.A1 + 10u, (ushort)c.V1);
                        g.WriteU8(c.A1 + 41u, (byte)c.A0);
                        g.WriteU8(c.A1 + 29u, (byte)c.A0);
                    }
                    c.A1 = g.ReadU32(c.A1);
                    if (c.A1 == 0u)
                    {
                        break;
                    }
                    c.A2 = c.A2 + 1u;
                }
                c.A2 = c.A2 + 1u;
            }
            c.V1 = g.ReadU16(c.S0 + 134u);
            c.V0 = 8u;
            if (c.V1 != c.V0)
            {
                goto L_BoxExit;
            }
L_BoxNextStep:
            c.V0 = g.ReadU16(c.S0 + 44u);
            g.WriteU16(c.S0 + 134u, 0);
            c.V0 = c.V0 + 1u;
L_BoxSetStep:
            g.WriteU16(c.S0 + 44u, (ushort)c.V0);
            goto L_BoxExit;
L_8019E150:
            c.V1 = g.ReadU32(c.S0 + 100u);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.At = 2148007936u;
            c.At = c.At + c.V0;
            g.WriteU16(c.At + 28702u, 0);
            c.V0 = g.ReadU16(c.S0 + 134u);
            c.V0 = c.V0 + 1u;
            g.WriteU16(c.S0 + 134u, (ushort)c.V0);
            c.V1 = g.ReadU16(c.S0 + 134u);
            c.V0 = g.ReadU16(c.S0 + 48u);
            // DestroyEntity_dre gets S0 once +134 is greater than +48.
            c.V0 = (uint)(c.V0 < c.V1 ? 1 : 0);
            if (c.V0 != 0u)
            {
                c.A0 = c.S0;
                c.RA = 2149179816u;
                SoTN_dre.DestroyEntity_dre(c, m);
            }
L_BoxExit:
            c.RA = g.ReadU32(c.SP + 72u);
            c.S3 = g.ReadU32(c.SP + 68u);
            c.S2 = g.ReadU32(c.SP + 64u);
            c.S1 = g.ReadU32(c.SP + 60u);
            c.S0 = g.ReadU32(c.SP + 56u);
            c.SP = c.SP + 80u;
        }
    }
}
