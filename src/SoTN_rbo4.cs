/*
 * Advances one entity's per-frame state machine. The entity address arrives in A0 and stays in S1
 * throughout. The u16 at +44 picks a case: 0 to 6 or 255. Cases 4 and 6 branch again on the u16 at
 * +46 through word tables read from memory. Cases animate from frame tables, move the entity by
 * the velocity words at +8 and +12, run collision helpers, play positional sounds, spawn child
 * entities and set bits in the shared word at 2149056512 + 2028. Paths that reach _F25 then copy a
 * four-byte entry chosen by the u16 at +86 into +16, +18, +70 and +71.
 */
using System;
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled {
    public static partial class SoTN_rbo4 {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_80197938(CpuContext c, IMemory m) {
            PSMemory mem = (PSMemory)m;
            // Saves RA and S0–S3 in a 48-byte frame so that S1 can hold the entity across helper
            // calls. If bit 8 of the u32 at +44+8 (+52) is set and +44 is not already 6,
            // func_8019CE64 is called with 6 and +44 is read again, so the case chosen below sees
            // any change that call makes.
            c.SP -= 48; mem.WriteU32(c.SP + 28, c.S1); c.S1 = c.A0; mem.WriteU32(c.SP + 40, c.RA); mem.WriteU32(c.SP + 36, c.S3); mem.WriteU32(c.SP + 32, c.S2); mem.WriteU32(c.SP + 24, c.S0); c.V0 = mem.ReadU32(c.S1 + 52); c.V0 &= 256; if (c.V0 == 0) { c.V0 = 6; } else { 
                c.V0 = 6; c.V1 = mem.ReadU16(c.S1 + 44); if (c.V1 == c.V0) { c.V0 = 3; goto _F0;} c.V0 = 3; /* delay slot */ 
                c.A0 = 6; c.RA = 0x80197980; func_8019CE64(c, m); 
            }c.V1 = mem.ReadU16(c.S1 + 44); c.V0 = 3; _F0:;
            // V1 holds the +44 value. A value of 3 skips this block to the +46 test below it.
            // Values under 4 split into 1, 2 and 0, and larger ones into 5, 4, 6 and 255. Any
            // other value goes straight to the shared tail.
            if (c.V1 == c.V0) { c.V0 = c.V1 < 4 ? 1u : 0u; } else { // bne 
                c.V0 = c.V1 < 4 ? 1u : 0u; if (c.V0 == 0) { c.V0 = 1; } else { // beq 
                    c.V0 = 1; if (c.V1 == c.V0) { c.V0 = c.V1 < 2 ? 1u : 0u; goto _F2;} c.V0 = c.V1 < 2 ? 1u : 0u; if (c.V0 == 0) { goto _F3;} if (c.V1 != 0) { goto _F25;}  // bne 
                    goto _F1; // delay slot j
                }c.V0 = 5;
                if (c.V1 == c.V0) { c.V0 = c.V1 < 5 ? 1u : 0u; goto _F5;} c.V0 = c.V1 < 5 ? 1u : 0u; if (c.V0 != 0) { c.V0 = 6; goto _F6;} c.V0 = 6; if (c.V1 == c.V0) { c.V0 = 255; goto _F15;} c.V0 = 255; if (c.V1 != c.V0) { goto _F25;}  // bne 
                goto _F24; // delay slot j
            // Case 0 initializes from the table at 2149056512 + 1228, creates an entity with 23
            // and the address S1 + 188, and calls func_8019CE64 with 1. It then falls into case 1
            // in the same frame.
            _F1: c.A0 = 2149056512; c.A0 += 1228; c.RA = 0x801979F4;
            RBO4_InitializeEntity(c, m);
            c.A0 = 23; c.A1 = c.S1 + 188; c.RA = 0x80197A00;
            RBO4_CreateEntityFromCurrentEntity(c, m);
            c.A0 = 1; c.RA = 0x80197A08; func_8019CE64(c, m);
            _F2:;
            // Case 1 animates. If bit 0 of the shared word is clear, +60 is zeroed and the frame
            // ends. Otherwise +60 ends as 3 and _F14 calls func_8019CE64 with 2.
            c.A0 = 2149056512; c.A0 += 1660; c.A1 = c.S1; c.RA = 0x80197A18;
            RBO4_AnimateEntity(c, m); c.V0 = 2149056512; c.V0 = mem.ReadU32(c.V0 + 2028); c.V0 &= 1; if (c.V0 == 0) {
                mem.WriteU16(c.S1 + 60, (ushort)0); goto _F25; // j
            } mem.WriteU16(c.S1 + 60, (ushort)0); c.V0 = 3; // UInt32
            mem.WriteU16(c.S1 + 60, (ushort)c.V0); goto _F14; // j
            // Case 2: on its first frame (+46 is 0), the timer at +128 is set to 64 and +46 to 1.
            _F3: c.V0 = mem.ReadU16(c.S1 + 46); if (c.V0 != 0) { c.V1 = 64; } else { c.V1 = 64;  // movz 
                c.V0 = mem.ReadU16(c.S1 + 46); mem.WriteU16(c.S1 + 128, (ushort)c.V1); c.V0 += 1;
                mem.WriteU16(c.S1 + 46, (ushort)c.V0);
            } c.A0 = 2149056512; c.A0 += 1676; c.A1 = c.S1; c.RA = 0x80197A6C;
            // Collision bits 5 or 6 (mask 96) undo this frame's horizontal move: +0 loses the
            // velocity at +8, and that velocity is cleared.
            RBO4_AnimateEntity(c, m); c.A0 = 2149056512; c.A0 += 1596; c.RA =
            0x80197A7C; RBO4_UnkCollisionFunc2(c, m); c.S0 = c.V0; c.V0 = c.S0
            & 96; if (c.V0 != 0) { c.V0 = mem.ReadU32(c.S1); c.V1 = mem.ReadU32(c.S1 + 8); mem.WriteU32(c.S1
            + 8, 0); c.V0 = c.V0 - c.V1; mem.WriteU32(c.S1, c.V0); }c.RA = 0x80197AA8;
            // The byte at +132 is set to 1 below distance 104 and cleared at 129 or more, so
            // between 104 and 128 it keeps its last value. The velocity at +8 becomes 32768 when
            // +20 equals that byte and −32768 otherwise.
            RBO4_GetDistanceToPlayerX(c, m); c.V0 = (int)c.V0 < 104 ? 1u : 0u; if (c.V0 == 0) { c.V0 = 1; }
            else { c.V0 = 1; mem.WriteU8(c.S1 + 132, (byte)c.V0); }c.RA = 0x80197AC0;
            RBO4_GetDistanceToPlayerX(c, m); c.V0 = (int)c.V0 < 129 ? 1u : 0u; if (c.V0 == 0) { mem.WriteU8(c.S1 + 132, (byte)0); }c.V1 =
            mem.ReadU16(c.S1 + 20); c.V0 = mem.ReadU8(c.S1 + 132); if (c.V1 != c.V0) { c.V0 = 4294934528; }
            else { c.V0 = 4294934528; c.V0 = 32768;  // movn 
            }mem.WriteU32(c.S1 + 8, c.V0); c.V0 = mem.ReadU16(c.S1 + 128);
            // The timer is tested after a 16-bit shift, so only its low half counts. A value of 1
            // becomes 0 and fires; 0 wraps to 65535 and does not.
            c.V0 = c.V0 - 1; mem.WriteU16(c.S1 + 128, (ushort)c.V0); c.V0 = c.V0 << 16; if (c.V0 == 0) { c.RA = 0x80197B10;
            // On expiry, a distance under 80 calls func_8019CE64 with 3, and also with 4 only if
            // any collision bit 5–7 (mask 224) is set. A distance of 80 or more calls it with 4
            // alone.
            RBO4_GetDistanceToPlayerX(c, m); c.V0 = (int)c.V0 < 80 ? 1u : 0u; if (c.V0 != 0) { c.A0 = 3; c.RA = 0x80197B24;
            func_8019CE64(c, m); c.V0 = c.S0 & 224; if (c.V0 == 0) { goto _F4; }}c.A0 = 4; c.RA = 0x80197B38;
            // Every case-2 frame ends by calling func_8019CE64 with 5 whenever bit 0 of
            // RBO4_GetSideToPlayer differs from +20.
            func_8019CE64(c, m); }  _F4: c.RA = 0x80197B40; RBO4_GetSideToPlayer(c, m); c.V1 = mem.ReadU16(c.S1 + 20); c.S0 = c.V0 & 1; if (c.V1 == c.S0) {
            goto _F25; }c.A0 = 5; c.RA = 0x80197B58; // beq 
            func_8019CE64(c, m); goto _F25; // j
            // Case 5 calls func_8019CE64 with 2 once animation returns 0, and it toggles bit 0 of
            // +20 on each frame that +80 is 2.
            _F5: c.A0 = 2149056512; c.A0 += 1760; c.A1 = c.S1; c.RA = 0x80197B70;
            RBO4_AnimateEntity(c, m); if (c.V0 == 0) { c.A0 = 2; c.RA = 0x80197B80; // li 
            func_8019CE64(c, m); }c.V1 = mem.ReadU32(c.S1 + 80); c.V0 = 2; // UInt32
            if (c.V1 != c.V0) { goto _F25;} c.V0 = mem.ReadU16(c.S1 + 20); c.V0 = c.V0 ^ 1; // UInt32
            mem.WriteU16(c.S1 + 20, (ushort)c.V0);
            goto _F25; // j
            }c.V0 = mem.ReadU16(c.S1 + 46); if (c.V0 == 0) { c.A0 = 2149056512; c.A0 += 1692; c.A1 = c.S1; c.RA = 0x80197BC4;
            // Case 3 with +46 at 0 waits for the animation to return 0. It then calls the address
            // stored at 2147745792 − 14400 with A0 = 1, plays sound 2026, sets the timer to 32 and
            // advances +46. Sound 2027 plays on any of these frames where +80 is 4.
            RBO4_AnimateEntity(c, m); if (c.V0 == 0) { c.V0 = 2147745792; c.V0 = mem.ReadU32(c.V0 - 14400); c.A0 = 1; c.RA = 0x80197BE0;
            Dispatcher.Call(c, m, c.V0); c.A0 = 2026; c.RA = 0x80197BE8; RBO4_PlaySfxPositional(c, m);
            c.V0 = mem.ReadU16(c.S1 + 46); c.V1 = 32; mem.WriteU16(c.S1 + 128, (ushort)c.V1); c.V0 += 1;
            mem.WriteU16(c.S1 + 46, (ushort)c.V0); }c.V1 = mem.ReadU32(c.S1 + 80); c.V0 = 4; // UInt32
            if (c.V1 != c.V0) { goto _F25;} c.A0 = 2027; c.RA = 0x80197C14; RBO4_PlaySfxPositional(c, m);
            goto _F25; // j
            }c.V0 = mem.ReadU16(c.S1 + 128); c.V0 = c.V0 - 1; mem.WriteU16(c.S1 + 128, (ushort)c.V0);
            // With +46 nonzero, case 3 counts the timer down and reuses _F13. A nonzero low half
            // ends the frame; zero calls func_8019CE64 with 2.
            c.V0 = c.V0 << 16; goto _F13; // j
            // Case 4 does nothing when +46 is 6 or more. Otherwise it reads a word from the table
            // at 2149122048 + 29636 at offset +46 × 4 and matches it against known addresses to
            // pick a label.
            _F6: c.V1 = mem.ReadU16(c.S1 + 46); c.V0 = c.V1 < 6 ? 1u : 0u; if (c.V0 == 0) { c.V0 = c.V1 << 2;
            goto _F25; // j
            }c.V0 = c.V1 << 2; c.At = 2149122048; c.At += c.V0; c.V0 = mem.ReadU32(c.At + 29636); uint inFunctionSwitchRegister = c.V0; if (inFunctionSwitchRegister <= 2149154372) { if (inFunctionSwitchRegister <= 2149153960) { if (inFunctionSwitchRegister == 2149153888) { goto _F7;} if (inFunctionSwitchRegister == 2149153920) { goto _F8;} if (inFunctionSwitchRegister == 2149153960) { goto _F9;} } else { if (inFunctionSwitchRegister == 2149154168) { goto _F10;} if (inFunctionSwitchRegister == 2149154292) { goto _F11;} if (inFunctionSwitchRegister == 2149154372) { goto _F12;}} } else { if (inFunctionSwitchRegister <= 2149154544) { if (inFunctionSwitchRegister == 2149154456) { goto _F16;} if (inFunctionSwitchRegister == 2149154508) { goto _F17;} if (inFunctionSwitchRegister == 2149154544) { goto _F18;}} else { if (inFunctionSwitchRegister == 2149154592) { goto _F19;} if (inFunctionSwitchRegister == 2149154652) { goto _F23;} if (inFunctionSwitchRegister == 2149155084) { goto _F25;}}}
            // A table word that matches no label is called as code through Dispatcher.Call, and
            // the method returns at once.
            Dispatcher.Call(c, m, c.V0);
            return;
            _F7: c.A0 = 2149056512; c.A0 += 1744; c.A1 = c.S1; c.RA = 0x80197C70;
            RBO4_AnimateEntity(c, m); if (c.V0 != 0) { goto _F25;} // j
            goto _F21; // j
            // Sets +86 to 30, the byte at +25 to 4, +30 to 0 and the timer to 512. It then
            // advances +46 and falls into _F9 in the same frame.
            _F8: c.V0 = 30; // UInt32
            mem.WriteU16(c.S1 + 86, (ushort)c.V0); c.V0 = 4; // UInt32
            mem.WriteU8(c.S1 + 25, (byte)c.V0); c.V0 = mem.ReadU16(c.S1 + 46);
            c.V1 = 512; // UInt32
            mem.WriteU16(c.S1 + 30, (ushort)0); // UInt32
            mem.WriteU16(c.S1 + 128, (ushort)c.V1); c.V0 += 1; // UInt32
            mem.WriteU16(c.S1 + 46, (ushort)c.V0);
            // Horizontal velocity is 196608 when +20 is 0 and −196608 otherwise; +30 grows by 192
            // each frame.
            _F9: c.V0 = mem.ReadU16(c.S1 + 20); if (c.V0 != 0) { c.V0 = 4294770688u; } else {
            c.V0 = 4294770688u; c.V0 = 196608; // li 
            }mem.WriteU32(c.S1 + 8, c.V0); c.V0 = mem.ReadU16(c.S1 + 30); c.A0 = 2149056512;
            c.A0 += 1620; c.V0 = c.V0 + 192;
            mem.WriteU16(c.S1 + 30, (ushort)c.V0); c.RA = 0x80197CD8; RBO4_UnkCollisionFunc2(c, m);
            // Sound 1544 plays only on frames where the low 4 bits of the word at 2147745792 −
            // 13928 are zero.
            c.V1 = 2147745792; c.V1 = mem.ReadU32(c.V1 - 13928); c.V1 &= 15;
            if (c.V1 != 0) { c.S0 = c.V0; } else { c.S0 = c.V0; c.A0 = 1544; c.RA = 0x80197CF8;
            // Collision bit 7 stops horizontal motion, sets +12 to −262144, plays sound 2124 and
            // advances +46.
            RBO4_PlaySfxPositional(c, m); }c.V0 = c.S0 & 128; if (c.V0 == 0) { c.A0 = 2124; } else {
            c.A0 = 2124; c.V0 = 4294705152; // li li 
            mem.WriteU32(c.S1 + 8, 0); mem.WriteU32(c.S1 + 12, c.V0); c.RA = 0x80197D14; RBO4_PlaySfxPositional(c, m); c.V0 = mem.ReadU16(c.S1 + 46);
            c.V0 = c.V0 + 1; mem.WriteU16(c.S1 + 46, (ushort)c.V0); }c.V0 = (uint)(short)mem.ReadU16(c.S1 + 128);
            // A nonzero timer is decremented and the frame ends. At zero, the check below runs
            // instead.
            if (c.V0 == 0) { c.V1 = c.V0; } else { c.V1 = c.V0; c.V0 = c.V1 - 1; mem.WriteU16(c.S1 + 128, (ushort)c.V0);
            goto _F25; // j
            }c.V0 = (uint)(short)mem.ReadU16(c.S1 + 2); c.V1 = 2147942400; c.V1 = (uint)(short)mem.ReadU16(c.V1 + 12430);
            // The signed +2 plus the signed u16 at 2147942400 + 12430, minus 193, is compared
            // unsigned against 127, so only sums from 193 to 319 pass. For example, 250 gives 57
            // and passes, while 150 wraps to a huge value and fails. A pass sets the timer to 48
            // and calls func_8019CE84 with 4.
            c.V0 = c.V0 + c.V1; c.V0 = c.V0 - 193; c.V0 = c.V0 < 127 ? 1u : 0u; if (c.V0 == 0) {
            c.V0 = 48; goto _F25;} // j
            c.V0 = 48; mem.WriteU16(c.S1 + 128, (ushort)c.V0); c.A0 = 4; c.RA = 0x80197D70; // UInt32
            func_8019CE84(c, m); goto _F25; // j
            // Adds 256 to +30. When bit 0 of RBO4_UnkCollisionFunc3 is set, sound 1620 plays and
            // +12 is negated and halved with an arithmetic shift. For example, 65536 becomes
            // −65536 minus (−32768), which is −32768.
            _F10: c.V0 = mem.ReadU16(c.S1 + 30); c.A0 = 2149056512; c.A0 += 1628; // UInt32
            c.V0 = c.V0 + 256;
            mem.WriteU16(c.S1 + 30, (ushort)c.V0); c.RA = 0x80197D90; RBO4_UnkCollisionFunc3(c, m);
            c.V0 = c.V0 & 1; if (c.V0 == 0) {
            goto _F25; // j
            }c.A0 = 1620; c.RA = 0x80197DA4;
            RBO4_PlaySfxPositional(c, m); c.V0 = mem.ReadU32(c.S1 + 12); c.V0 = 0 - c.V0;
            c.V1 = (uint)((int)c.V0 >> 1); c.V0 = c.V0 - c.V1; mem.WriteU32(c.S1 + 12, c.V0);
            // Once the magnitude is 32767 or less, +20 is toggled and +46 steps back one. Larger
            // values stay in this substate. In the example, 32768 stays, and the next bounce gives
            // −16384, which passes.
            if ((int)c.V0 < 0) { c.V0 = 0 - c.V0; }c.V1 = 32767; // UInt32
            c.V1 = (uint)((int)c.V1 < (int)c.V0 ? 1 : 0); if (c.V1 != 0) {
            goto _F25; // j
            }c.V1 = mem.ReadU16(c.S1 + 46); c.V0 = mem.ReadU16(c.S1 + 20); c.V1 = c.V1 - 1;
            c.V0 = c.V0 ^ 1; // UInt32
            mem.WriteU16(c.S1 + 20, (ushort)c.V0);
            mem.WriteU16(c.S1 + 46, (ushort)c.V1);
            goto _F25; // j
            // Lowers +30 by 256 and removes 1/16 of the velocity each frame, so 196608 becomes
            // 184320. When the timer expires, the byte at +25 is cleared and +46 advances.
            _F11: c.A0 = 2149056512; c.A0 += 1620; c.V0 = mem.ReadU16(c.S1 + 30); c.V1 = mem.ReadU32(c.S1 + 8);
            c.V0 = c.V0 - 256; mem.WriteU16(c.S1 + 30, (ushort)c.V0); c.V0 = (uint)((int)c.V1 >> 4);
            c.V1 = c.V1 - c.V0; mem.WriteU32(c.S1 + 8, c.V1); c.RA = 0x80197E1C; RBO4_UnkCollisionFunc2(c, m);
            c.V0 = mem.ReadU16(c.S1 + 128); c.V0 = c.V0 - 1; mem.WriteU16(c.S1 + 128, (ushort)c.V0);
            c.V0 = c.V0 << 16; if (c.V0 != 0) { goto _F25; } // j
            c.V0 = mem.ReadU16(c.S1 + 46); mem.WriteU8(c.S1 + 25, (byte)0);
            goto _F22; // j
            // Animates and, on 0, falls to _F14, which calls func_8019CE64 with 2. _F13 and _F14
            // also serve cases 1 and 3.
            _F12: c.A0 = 2149056512; c.A0 += 1752; c.A1 = c.S1; c.RA = 0x80197E54;
            RBO4_AnimateEntity(c, m); _F13:; if (c.V0 != 0) { goto _F25;} // j
            _F14:; c.A0 = 2; c.RA = 0x80197E64; // li 
            func_8019CE64(c, m); goto _F25; // j
            // Case 6 uses the same bounded table dispatch as case 4, with the table at 2149122048
            // + 29660.
            _F15: c.V1 = mem.ReadU16(c.S1 + 46); c.V0 = c.V1 < 6 ? 1u : 0u; if (c.V0 == 0) {
            c.V0 = c.V1 << 2; goto _F25;} // j
            c.V0 = c.V1 << 2; c.At = 2149122048; c.At += c.V0; c.V0 = mem.ReadU32(c.At
            + 29660); inFunctionSwitchRegister = c.V0; if (inFunctionSwitchRegister <= 2149154544) { if (inFunctionSwitchRegister == 2149154456) { goto _F16;} if (inFunctionSwitchRegister == 2149154508) { goto _F17;} if (inFunctionSwitchRegister == 2149154544) { goto _F18;}} else { if (inFunctionSwitchRegister == 2149154592) { goto _F19;} if (inFunctionSwitchRegister == 2149154652) { goto _F23;} if (inFunctionSwitchRegister == 2149155084) { goto _F25;}}
            Dispatcher.Call(c, m, c.V0);
            return;
            // Sets bit 1 of the shared word and zeroes +60 and +30. It then sets +86 to 1 and,
            // through _F20, plays sound 2028 and advances +46.
            _F16: c.V0 = 2149056512; c.V0 = mem.ReadU32(c.V0 + 2028); c.V1 = (uint)(short)mem.ReadU16(c.S1
            + 30); mem.WriteU16(c.S1 + 60, (ushort)0); // UInt32
            c.V0 = c.V0 | 2; c.At = 2149056512;
            mem.WriteU32(c.At + 2028, c.V0); if (c.V1 == 0) { c.A0 = 2028; } else {
            c.A0 = 2028; mem.WriteU16(c.S1 + 30, (ushort)0); } // UInt32
            c.V0 = 1; // UInt32
            mem.WriteU16(c.S1 + 86, (ushort)c.V0);
            goto _F20; // j
            // Advances +46 only on frames where bit 0 of RBO4_UnkCollisionFunc3 is set.
            _F17: c.A0 = 2149056512; c.A0 += 1628; c.RA = 0x80197EDC; // UInt32
            RBO4_UnkCollisionFunc3(c, m); c.V0 = c.V0 & 1; if (c.V0 != 0) {
            goto _F21; } // j
            goto _F25; // j
            // Once animation returns 0, plays sound 2233, sets the byte at +321 to 1 and advances
            // +46. _F22 expects V0 to already hold +46.
            _F18: c.A0 = 2149056512; c.A0 += 1772; c.A1 = c.S1; c.RA = 0x80197F00;
            RBO4_AnimateEntity(c, m); if (c.V0 != 0) { goto _F25;} // j
            c.A0 = 2233; c.RA = 0x80197F10; // li 
            RBO4_PlaySfxPositional(c, m); c.V0 = mem.ReadU16(c.S1 + 46); c.V1 = 1; // UInt32
            mem.WriteU8(c.S1 + 321, (byte)c.V1);
            goto _F22; // j
            // Once animation returns 0, sets the timer to 80, plays sound 1989 through _F20 and
            // advances +46.
            _F19: c.A0 = 2149056512; c.A0 += 1728; c.A1 = c.S1; c.RA = 0x80197F30;
            RBO4_AnimateEntity(c, m); if (c.V0 != 0) { c.A0 = 1989; goto _F25;} // j
            c.A0 = 1989; c.V0 = 80; // li 
            mem.WriteU16(c.S1 + 128, (ushort)c.V0); _F20:; c.RA = 0x80197F48; // UInt32
            // _F20, _F21 and _F22 enter one tail at different depths: play the sound in A0, reload
            // +46, then store it plus one.
            RBO4_PlaySfxPositional(c, m); _F21:; c.V0 = mem.ReadU16(c.S1 + 46); _F22:; c.V0
            = c.V0 + 1; // UInt32
            mem.WriteU16(c.S1 + 46, (ushort)c.V0);
            goto _F25; // j
            // Each frame tries to allocate two entities between S2 and S3 = S2 + 12032. A zero
            // result skips that child. Each created child gets 24 from this entity, +48 of 0 or 2,
            // and +36 two above the parent's.
            _F23: c.S2 = 2148007936; c.S2 -= 16168; c.A0 = c.S2; c.S3 = c.S2 + 12032;
            c.A1 = c.S3; c.RA = 0x80197F74; RBO4_AllocEntity(c, m); c.S0 = c.V0;
            if (c.S0 == 0) { c.A0 = 24; } else { // UInt32
            c.A0 = 24; c.A1 = c.S1; c.A2 = c.S0; c.RA = 0x80197F8C; RBO4_CreateEntityFromEntity(c, m);
            mem.WriteU16(c.S0 + 48, (ushort)0); c.V0 = mem.ReadU16(c.S1 + 36); c.V0 += 2;
            mem.WriteU16(c.S0 + 36, (ushort)c.V0); c.RA = 0x80197FA4; Random_rbo4(c, m);
            // Random & 31 gives 0–31, and subtracting 16 shifts the child's +2 by −16 to 15 (a
            // roll of 5 gives −11). The child's +6 rises by 28.
            c.V0 = c.V0 & 31; c.V1 = mem.ReadU16(c.S0 + 2); c.A0 = mem.ReadU16(c.S0 + 6);
            c.V1 = c.V1 - 16; c.V1 = c.V1 + c.V0; c.A0 = c.A0 + 28; mem.WriteU16(c.S0
            + 2, (ushort)c.V1); mem.WriteU16(c.S0 + 6, (ushort)c.A0); }c.A0 = c.S2;
            c.A1 = c.S3; c.RA = 0x80197FD0; RBO4_AllocEntity(c, m); c.S0 = c.V0;
            if (c.S0 == 0) { c.A0 = 24; } else { // UInt32
            c.A0 = 24; c.A1 = c.S1; c.A2 = c.S0; c.RA = 0x80197FE8; RBO4_CreateEntityFromEntity(c, m);
            c.V0 = 2; // UInt32
            mem.WriteU16(c.S0 + 48, (ushort)c.V0); c.V0 = mem.ReadU16(c.S1 + 36);
            c.V0 = c.V0 + 2; mem.WriteU16(c.S0 + 36, (ushort)c.V0); c.RA = 0x80198004;
            Random_rbo4(c, m); c.V0 = c.V0 & 31; c.V1 = mem.ReadU16(c.S0 + 2); c.A0 = mem.ReadU16(c.S0
            + 6); c.V1 = c.V1 - 16; c.V1 = c.V1 + c.V0; c.A0 = c.A0 + 28; mem.WriteU16(c.S0
            + 2, (ushort)c.V1); mem.WriteU16(c.S0 + 6, (ushort)c.A0); }c.V0 = mem.ReadU16(c.S1 + 128);
            // When the timer's low half reaches zero, +86 is cleared, bit 2 of the shared word is
            // set and +46 advances.
            c.V0 = c.V0 - 1; mem.WriteU16(c.S1 + 128, (ushort)c.V0);
            c.V0 = c.V0 << 16; if (c.V0 != 0) { goto _F25; } // j
            c.V1 = mem.ReadU16(c.S1 + 46); c.V0 = 2149056512; c.V0 = mem.ReadU32(c.V0
            + 2028); mem.WriteU16(c.S1 + 86, (ushort)0); c.V1 = c.V1 + 1; c.V0 = c.V0
            | 4; // UInt32
            c.At = 2149056512; mem.WriteU32(c.At + 2028, c.V0); mem.WriteU16(c.S1 + 46,
            (ushort)c.V1); goto _F25; // j
            // Case 255 prints the signed +86 with FntPrint, using the format at 2149122048 +
            // 29620. It then tests bits of the u16 at 2148073472 + 29848.
            _F24: c.A1 = (uint)(short)mem.ReadU16(c.S1 + 86); c.A0 = 2149122048; c.A0 += 29620; c.RA = 0x8019807C;
            SoTN_main.FntPrint(c, m); c.V0 = 2148073472; c.V0 = mem.ReadU16(c.V0 + 29848);
            // Bit 7 raises +86 only on the first frame it is seen set. +48 latches it until the
            // bit is seen clear, so holding the bit changes +86 once.
            c.V0 = c.V0 & 128; if (c.V0 != 0) { c.V0 = mem.ReadU16(c.S1 + 48); if (c.V0 != 0) {
            goto _F25; // j
            }c.V0 = mem.ReadU16(c.S1 + 86); c.V1 = mem.ReadU16(c.S1 + 48); c.V0 = c.V0 + 1; // UInt32
            c.V1 = c.V1 | 1; // UInt32
            mem.WriteU16(c.S1 + 86, (ushort)c.V0); mem.WriteU16(c.S1 + 48, (ushort)c.V1);
            } else {
            mem.WriteU16(c.S1 + 48, (ushort)0); // UInt32
            }c.V0 = 2148073472; c.V0 = mem.ReadU16(c.V0 + 29848); c.V0 = c.V0 & 32;
            // Bit 5 lowers +86 the same way, using +46 as its latch.
            if (c.V0 != 0) { c.V0 = mem.ReadU16(c.S1 + 46); if (c.V0 == 0) { c.V0 = mem.ReadU16(c.S1 + 86);
            c.V1 = mem.ReadU16(c.S1 + 46); c.V0 = c.V0 - 1; c.V1 = c.V1 | 1; mem.WriteU16(c.S1
            + 86, (ushort)c.V0); mem.WriteU16(c.S1 + 46, (ushort)c.V1); }} else {
            mem.WriteU16(c.S1 + 46, (ushort)0); // UInt32
            }_F25:; c.V0 = (uint)(short)mem.ReadU16(c.S1 + 86); c.At = 2149056512; c.At
            += c.V0; c.V0 = mem.ReadU8(c.At + 1808); c.V1 = 2149056512; c.V1 += 1780;
            // The first two bytes are sign-extended by shifting left 24 and then arithmetic right
            // 24, so 248 becomes −8 and is stored as 65528 in +16 or +18. The last two bytes are
            // copied unchanged to +70 and +71.
            c.V0 = c.V0 << 2; c.V1 = c.V0 + c.V1; c.V0 = mem.ReadU8(c.V1); c.V1
            = c.V1 + 1; c.V0 = c.V0 << 24; c.V0 = (uint)((int)c.V0 >> 24); mem.WriteU16(c.S1
            + 16, (ushort)c.V0); c.V0 = mem.ReadU8(c.V1); c.V1 = c.V1 + 1; c.V0 = c.V0
            << 24; c.V0 = (uint)((int)c.V0 >> 24); mem.WriteU16(c.S1 + 18, (ushort)c.V0);
            c.V0 = mem.ReadU8(c.V1); mem.WriteU8(c.S1 + 70, (byte)c.V0); c.V0 = mem.ReadU8(c.V1
            + 1); mem.WriteU8(c.S1 + 71, (byte)c.V0);
            // Restores the registers and the 48-byte frame saved on entry.
            c.RA = mem.ReadU32(c.SP + 40); c.S3 = mem.ReadU32(c.SP + 36); c.S2 = mem.ReadU32(c.SP + 32); c.S1 = mem.ReadU32(c.SP + 28); c.S0 = mem.ReadU32(c.SP + 24);
            c.SP += 48;
        }
    }
}
