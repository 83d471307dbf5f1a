using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime;

namespace Recompiled
{
    public static partial class SoTN_no3
    {
#if false // Left out of the build (see README): needs ScaleCutsceneAvatar_no3, which nothing defines
        /// <summary>
        /// Per-call update of the cutscene entity whose address arrives in A0 and is kept in S2.
        /// The halfword at entity+44 is the step and entity+46 a sub-step. Steps 0–7 are routed
        /// through one address table and script bytes through a second. Registers follow the MIPS
        /// calling convention: A0–A3 carry arguments, V0 the result, and S0–S4 survive calls.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void NO3_EntityCutscene_Impl(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;

            uint target = 0;

            // Reserves a 72-byte frame and saves RA and S0–S4 at SP+48..SP+68. The exit at L48
            // reloads the same offsets and pops 72, so both sides must change together.
            // SP+16..SP+39 are used for outgoing stack arguments (L27) and the rectangle built at
            // L32.
            c.SP = c.SP - 72u;
            mem.WriteU32(c.SP + 56u, c.S2);
            // S2 is callee-saved, so the entity address survives every call below.
            c.S2 = c.A0;
            mem.WriteU32(c.SP + 68u, c.RA);
            mem.WriteU32(c.SP + 64u, c.S4);
            mem.WriteU32(c.SP + 60u, c.S3);
            mem.WriteU32(c.SP + 52u, c.S1);
            mem.WriteU32(c.SP + 48u, c.S0);
            // CutsceneSkip_no3 runs only when all of these hold: the step is nonzero, word
            // 0x801D0000+32212 is nonzero, word 0x801D0000+32032 is zero, and either word
            // 0x80040000−16928 is nonzero or bit 2 (value 4) of word 0x80040000−13564 is set. L46
            // sets that bit. L2 and L29 clear word +32212, and L37 sets it to 1.
            c.V0 = mem.ReadU16(c.S2 + 44u);
            if (c.V0 == 0)
            {
                goto L0;
            }
            c.V0 = 2149384192u; // 0x801D0000
            c.V0 = mem.ReadU32(c.V0 + 32212u);
            if (c.V0 == 0)
            {
                goto L0;
            }
            c.V0 = 2149384192u; // 0x801D0000
            c.V0 = mem.ReadU32(c.V0 + 32032u);
            if (c.V0 != 0)
            {
                goto L0;
            }
            c.V0 = 2147745792u; // 0x80040000
            c.V0 = mem.ReadU32(c.V0 - 16928u);
            if (c.V0 == 0)
            {
                c.V0 = 2147745792u; // 0x80040000
                c.V0 = mem.ReadU32(c.V0 - 13564u);
                c.V0 = c.V0 & 4u;
                if (c.V0 == 0)
                {
                    goto L0;
                }
            }
            c.A0 = c.S2;
            c.RA = 2149314364u;
            CutsceneSkip_no3(c, m);
            L0:;
            // CutsceneRun_no3 is called only while the step is nonzero and halfword
            // 0x801D0000+32096 is nonzero. The L26 script byte clears that halfword, which stops
            // these calls.
            c.V0 = mem.ReadU16(c.S2 + 44u);
            if (c.V0 != 0)
            {
                c.V0 = 2149384192u; // 0x801D0000
                c.V0 = mem.ReadU16(c.V0 + 32096u);
                if (c.V0 != 0)
                {
                    c.RA = 2149314408u;
                    CutsceneRun_no3(c, m);
                }
            }
            // Steps below 8 read a 4-byte entry from the table at 0x801B0000+29784, so step 2
            // reads +29792. Any step of 8 or more returns with nothing done.
            c.V1 = mem.ReadU16(c.S2 + 44u);
            c.V0 = (uint)(c.V1 < 8 ? 1 : 0);
            if (c.V0 == 0)
            {
                c.V0 = c.V1 << 2;
                goto L48;
            }
            c.V0 = c.V1 << 2;
            c.At = 2149253120u; // 0x801B0000
            c.At = c.At + c.V0;
            c.V0 = mem.ReadU32(c.At + 29784u);
            target = c.V0;
            // Binary search over the known block addresses. An entry that matches none is passed
            // to Dispatcher.Call, and this method returns straight after it.
            if (target <= 2149316520u)
            {
                if (target <= 2149315540u)
                {
                    if (target <= 2149314780u)
                    {
                        if (target <= 2149314648u)
                        {
                            if (target == 2149314452u) goto L1;
                            if (target == 2149314648u) goto L3;
                        }
                        else
                        {
                            if (target == 2149314668u) goto L4;
                            if (target == 2149314768u) goto L5;
                            if (target == 2149314780u) goto L6;
                        }
                    }
                    else if (target <= 2149315044u)
                    {
                        if (target == 2149314952u) goto L7;
                        if (target == 2149314996u) goto L8;
                        if (target == 2149315044u) goto L9;
                    }
                    else
                    {
                        if (target == 2149315108u) goto L10;
                        if (target == 2149315420u) goto L12;
                        if (target == 2149315540u) goto L13;
                    }
                }
                else if (target <= 2149315988u)
                {
                    if (target <= 2149315768u)
                    {
                        if (target == 2149315688u) goto L14;
                        if (target == 2149315728u) goto L15;
                        if (target == 2149315768u) goto L17;
                    }
                    else
                    {
                        if (target == 2149315824u) goto L18;
                        if (target == 2149315896u) goto L20;
                        if (target == 2149315988u) goto L21;
                    }
                }
                else if (target <= 2149316260u)
                {
                    if (target == 2149316088u) goto L22;
                    if (target == 2149316184u) goto L24;
                    if (target == 2149316260u) goto L25;
                }
                else
                {
                    if (target == 2149316312u) goto L26;
                    if (target == 2149316328u) goto L27;
                    if (target == 2149316520u) goto L28;
                }
            }
            else if (target <= 2149318560u)
            {
                if (target <= 2149316984u)
                {
                    if (target <= 2149316612u)
                    {
                        if (target == 2149316580u) goto L29;
                        if (target == 2149316612u) goto L30;
                    }
                    else
                    {
                        if (target == 2149316672u) goto L31;
                        if (target == 2149316932u) goto L33;
                        if (target == 2149316984u) goto L34;
                    }
                }
                else if (target <= 2149318076u)
                {
                    if (target == 2149317180u) goto L35;
                    if (target == 2149317332u) goto L36;
                    if (target == 2149318076u) goto L42;
                }
                else
                {
                    if (target == 2149318292u) goto L46;
                    if (target == 2149318364u) goto L48;
                    if (target == 2149318560u) goto L49;
                }
            }
            else if (target <= 2149319572u)
            {
                if (target <= 2149318908u)
                {
                    if (target == 2149318644u) goto L50;
                    if (target == 2149318744u) goto L51;
                    if (target == 2149318908u) goto L53;
                }
                else
                {
                    if (target == 2149319140u) goto L54;
                    if (target == 2149319304u) goto L55;
                    if (target == 2149319572u) goto L60;
                }
            }
            else if (target <= 2149320008u)
            {
                if (target == 2149319596u) goto L61;
                if (target == 2149319964u) goto L63;
                if (target == 2149320008u) goto L64;
            }
            else
            {
                if (target == 2149320224u) goto L65;
                if (target == 2149320460u) goto L66;
                if (target == 2149320624u) goto L69;
            }
            Dispatcher.Call(c, m, c.V0);
            return;
            // L1, step 0: spawns with A0 = 23 into the slot at 0x80080000−16168. This happens on
            // every call that reaches here, including calls that later retry from L2.
            L1:;
            c.A1 = 2148007936u; // 0x80080000
            c.A1 = c.A1 - 16168u;
            c.A0 = 23u;
            c.RA = 2149314468u;
            CreateEntityFromCurrentEntity_no3(c, m);
            c.V0 = 2147745792u; // 0x80040000
            // If byte 0x80040000−16863 is nonzero (L46 sets it to 1) or word 0x80040000−13920 is
            // nonzero, the entity removes itself and clears halfword 0x80080000−16120 instead of
            // starting the script.
            c.V0 = mem.ReadU8(c.V0 - 16863u);
            if (c.V0 == 0)
            {
                c.V0 = 2147745792u; // 0x80040000
                c.V0 = mem.ReadU32(c.V0 - 13920u);
                if (c.V0 == 0)
                {
                    c.V0 = 256u;
                    goto L2;
                }
                c.V0 = 256u;
            }
            c.A0 = c.S2;
            c.RA = 2149314516u;
            DestroyEntity_no3(c, m);
            c.At = 2148007936u; // 0x80080000
            mem.WriteU16(c.At - 16120u, 0);
            goto L48;
            // L2 needs both values zero. If SetCutsceneScript_no3 returns a result whose low byte
            // is zero, the step stays at 0, and the whole of step 0, spawn included, repeats next
            // call.
            L2:;
            c.At = 2148007936u; // 0x80080000
            mem.WriteU16(c.At - 16120u, (ushort)(c.V0 & 0xFFFF));
            c.A0 = 2149056512u; // 0x80180000
            c.A0 = c.A0 + 19680u;
            c.RA = 2149314556u;
            SetCutsceneScript_no3(c, m);
            c.V0 = c.V0 & 255u;
            if (c.V0 == 0)
            {
                c.A0 = 8388608u; // 0x800000
                goto L48;
            }
            // Success path: ORs 0x802000 into entity+52 and clears words 0x801D0000+32208, +32212
            // and +32032. It sets word 0x80040000−14588 to 1 (L46 clears it), moves to step 1, and
            // copies word 0x801D0000+32092 into entity+100.
            c.A0 = 8388608u; // 0x800000
            c.A0 = c.A0 | 8192u;
            c.V0 = mem.ReadU32(c.S2 + 52u);
            c.V1 = 1u;
            c.At = 2149384192u; // 0x801D0000
            mem.WriteU32(c.At + 32208u, 0u);
            c.At = 2149384192u; // 0x801D0000
            mem.WriteU32(c.At + 32212u, 0u);
            c.At = 2149384192u; // 0x801D0000
            mem.WriteU32(c.At + 32032u, 0u);
            c.At = 2147745792u; // 0x80040000
            mem.WriteU32(c.At - 14588u, c.V1);
            c.V0 = c.V0 | c.A0;
            mem.WriteU32(c.S2 + 52u, c.V0);
            c.V0 = mem.ReadU16(c.S2 + 44u);
            c.V1 = 2149384192u; // 0x801D0000
            c.V1 = mem.ReadU32(c.V1 + 32092u);
            c.V0 = c.V0 + 1u;
            mem.WriteU16(c.S2 + 44u, (ushort)(c.V0 & 0xFFFF));
            mem.WriteU32(c.S2 + 100u, c.V1);
            goto L48;
            // L3, step 1: S4 = 0x801D0000+32058, with three registers at fixed distances from it.
            // S1 = +32036 (the word holding the script read pointer), S3 = +32040, S0 = +32046.
            // Every handler that jumps back to L4 leaves these four unchanged. Handlers that reuse
            // S0 or S1 end at L48 instead.
            L3:;
            c.S4 = 2149384192u; // 0x801D0000
            c.S4 = c.S4 + 32058u;
            c.S1 = c.S4 - 22u;
            c.S0 = c.S4 - 12u;
            c.S3 = c.S4 - 18u;
            // L4 runs one script byte per pass and keeps looping within this call until a handler
            // ends at L48. The byte at S4 (+32058) is a countdown. While it is nonzero and word
            // +32032 is zero, each call decrements it (L44) and returns without reading the
            // script. With word +32032 nonzero the countdown is ignored, and the handlers that
            // check that word skip their drawing and waiting work.
            L4:;
            Interrupts.Poll(c, m);
            c.V0 = mem.ReadU8(c.S4);
            if (c.V0 != 0)
            {
                c.V0 = 2149384192u; // 0x801D0000
                c.V0 = mem.ReadU32(c.V0 + 32032u);
                if (c.V0 == 0)
                {
                    goto L44;
                }
            }
            // The pointer in word +32036 is advanced before dispatch. Handlers therefore read
            // their operands from the new pointer, and rewind by one (L19, L45) to rerun the same
            // byte on the next call.
            c.V0 = mem.ReadU32(c.S1);
            c.V1 = c.V0 + 1u;
            mem.WriteU32(c.S1, c.V1);
            c.A2 = mem.ReadU8(c.V0);
            c.V1 = c.A2 & 65535u;
            // Bytes 0–24 index the table at 0x801B0000+29816 (byte 3 reads +29828). Bytes of 25 or
            // more go to L32 and are drawn. V1 keeps the byte value for L32. A table entry
            // pointing at L4 makes its byte a no-op.
            c.V0 = (uint)(c.V1 < 25 ? 1 : 0);
            if (c.V0 == 0)
            {
                c.V0 = c.V1 << 2;
                goto L32;
            }
            c.V0 = c.V1 << 2;
            c.At = 2149253120u; // 0x801B0000
            c.At = c.At + c.V0;
            c.V0 = mem.ReadU32(c.At + 29816u);
            target = c.V0;
            if (target <= 2149316312u)
            {
                if (target <= 2149315540u)
                {
                    if (target <= 2149314952u)
                    {
                        if (target <= 2149314768u)
                        {
                            if (target == 2149314668u) goto L4;
                            if (target == 2149314768u) goto L5;
                        }
                        else
                        {
                            if (target == 2149314780u) goto L6;
                            if (target == 2149314952u) goto L7;
                        }
                    }
                    else if (target <= 2149315044u)
                    {
                        if (target == 2149314996u) goto L8;
                        if (target == 2149315044u) goto L9;
                    }
                    else
                    {
                        if (target == 2149315108u) goto L10;
                        if (target == 2149315420u) goto L12;
                        if (target == 2149315540u) goto L13;
                    }
                }
                else if (target <= 2149315896u)
                {
                    if (target <= 2149315728u)
                    {
                        if (target == 2149315688u) goto L14;
                        if (target == 2149315728u) goto L15;
                    }
                    else
                    {
                        if (target == 2149315768u) goto L17;
                        if (target == 2149315824u) goto L18;
                        if (target == 2149315896u) goto L20;
                    }
                }
                else if (target <= 2149316088u)
                {
                    if (target == 2149315988u) goto L21;
                    if (target == 2149316088u) goto L22;
                }
                else
                {
                    if (target == 2149316184u) goto L24;
                    if (target == 2149316260u) goto L25;
                    if (target == 2149316312u) goto L26;
                }
            }
            else if (target <= 2149318744u)
            {
                if (target <= 2149316612u)
                {
                    if (target <= 2149316520u)
                    {
                        if (target == 2149316328u) goto L27;
                        if (target == 2149316520u) goto L28;
                    }
                    else
                    {
                        if (target == 2149316580u) goto L29;
                        if (target == 2149316612u) goto L30;
                    }
                }
                else if (target <= 2149318364u)
                {
                    if (target == 2149316672u) goto L31;
                    if (target == 2149318364u) goto L48;
                }
                else
                {
                    if (target == 2149318560u) goto L49;
                    if (target == 2149318644u) goto L50;
                    if (target == 2149318744u) goto L51;
                }
            }
            else if (target <= 2149319596u)
            {
                if (target <= 2149319140u)
                {
                    if (target == 2149318908u) goto L53;
                    if (target == 2149319140u) goto L54;
                }
                else
                {
                    if (target == 2149319304u) goto L55;
                    if (target == 2149319572u) goto L60;
                    if (target == 2149319596u) goto L61;
                }
            }
            else if (target <= 2149320008u)
            {
                if (target == 2149319964u) goto L63;
                if (target == 2149320008u) goto L64;
            }
            else
            {
                if (target == 2149320224u) goto L65;
                if (target == 2149320460u) goto L66;
                if (target == 2149320624u) goto L69;
            }
            Dispatcher.Call(c, m, c.V0);
            return;
            // L5 forces step 7 and ends the call.
            L5:;
            c.V0 = 7u;
            mem.WriteU16(c.S2 + 44u, (ushort)(c.V0 & 0xFFFF));
            goto L48;
            // L6 is ignored while word +32032 is nonzero. Otherwise it resets halfword +32046,
            // which L32 advances by 2 per drawn byte, from halfword +32048. It also bumps the
            // counter at +32050 that L32 multiplies by 12. When bit 0 of +32054 is clear, halfword
            // +32042 also grows by 12.
            L6:;
            c.V0 = 2149384192u; // 0x801D0000
            c.V0 = mem.ReadU32(c.V0 + 32032u);
            if (c.V0 != 0)
            {
                goto L4;
            }
            c.V0 = mem.ReadU16(c.S0 + 8u);
            c.V1 = mem.ReadU16(c.S0 + 2u);
            c.V0 = c.V0 & 1u;
            if (c.V0 != 0)
            {
                mem.WriteU16(c.S0, (ushort)(c.V1 & 0xFFFF));
            }
            else
            {
                mem.WriteU16(c.S0, (ushort)(c.V1 & 0xFFFF));
                c.V0 = mem.ReadU16(c.S0 - 4u);
                c.V0 = c.V0 + 12u;
                mem.WriteU16(c.S0 - 4u, (ushort)(c.V0 & 0xFFFF));
            }
            // The counter at +32050 wraps from 5 back to 0, so it only holds 0–4.
            c.V0 = mem.ReadU16(c.S0 + 4u);
            c.V0 = c.V0 + 1u;
            mem.WriteU16(c.S0 + 4u, (ushort)(c.V0 & 0xFFFF));
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = (uint)((int)c.V0 < 5 ? 1 : 0);
            if (c.V0 == 0)
            {
                mem.WriteU16(c.S0 + 4u, 0);
            }
            c.RA = 2149314884u;
            CutsceneUnk4_no3(c, m);
            // While bit 0 of +32054 is clear and the counter is below 4, the script keeps running
            // in this call and the bit stays clear, because the OR result in V0 is not stored. At
            // 4 the bit is set. Once it is set, every L6 ends the call, clears halfword +32052 and
            // the sub-step, and advances the step.
            c.V1 = mem.ReadU16(c.S0 + 8u);
            c.V0 = c.V1 & 1u;
            if (c.V0 == 0)
            {
                c.V0 = (uint)(short)mem.ReadU16(c.S0 + 4u);
                c.V0 = (uint)((int)c.V0 < 4 ? 1 : 0);
                if (c.V0 != 0)
                {
                    c.V0 = c.V1 | 1u;
                    goto L4;
                }
                c.V0 = c.V1 | 1u;
                mem.WriteU16(c.S0 + 8u, (ushort)(c.V0 & 0xFFFF));
            }
            mem.WriteU16(c.S0 + 6u, 0);
            c.V0 = mem.ReadU16(c.S2 + 44u);
            mem.WriteU16(c.S2 + 46u, 0);
            c.V0 = c.V0 + 1u;
            mem.WriteU16(c.S2 + 44u, (ushort)(c.V0 & 0xFFFF));
            goto L48;
            // L7 stores the next byte at +32059. L32 copies +32059 into the countdown at +32058
            // before each drawn byte, so this sets the wait after every drawn byte. The pointer is
            // read from word +32036 directly; S1 holds that same address.
            L7:;
            c.V0 = 2149384192u; // 0x801D0000
            c.V0 = mem.ReadU32(c.V0 + 32036u);
            c.V1 = c.V0 + 1u;
            c.At = 2149384192u; // 0x801D0000
            mem.WriteU32(c.At + 32036u, c.V1);
            c.V0 = mem.ReadU8(c.V0);
            c.At = 2149384192u; // 0x801D0000
            mem.WriteU8(c.At + 32059u, (byte)(c.V0 & 0xFF));
            goto L4;
            // L8 loads the countdown at S4 from the operand byte. With word +32032 nonzero the
            // script continues at once. Otherwise the call ends and the countdown starts next
            // call.
            L8:;
            c.V1 = mem.ReadU32(c.S4 - 22u);
            c.V0 = c.V1 + 1u;
            mem.WriteU32(c.S4 - 22u, c.V0);
            c.V0 = mem.ReadU8(c.V1);
            c.V1 = 2149384192u; // 0x801D0000
            c.V1 = mem.ReadU32(c.V1 + 32032u);
            if (c.V1 != 0)
            {
                mem.WriteU8(c.S4, (byte)(c.V0 & 0xFF));
                goto L4;
            }
            mem.WriteU8(c.S4, (byte)(c.V0 & 0xFF));
            goto L48;
            // L9 writes 8 to halfword +50 of five linked entries, starting at word +32060 and
            // following the link word at offset 0 of each. The loop needs that many links. It then
            // ends the call.
            L9:;
            c.V0 = 2149384192u; // 0x801D0000
            c.V0 = mem.ReadU32(c.V0 + 32032u);
            if (c.V0 != 0)
            {
                c.V1 = 8u;
                goto L4;
            }
            c.V1 = 8u;
            c.S1 = 2149384192u; // 0x801D0000
            c.S1 = mem.ReadU32(c.S1 + 32060u);
            c.S0 = 0u;
            c.S0 = c.S0 + 1u;
            while (true)
            {
                Interrupts.Poll(c, m);
                c.V0 = (uint)((int)c.S0 < 5 ? 1u : 0u);
                mem.WriteU16(c.S1 + 50u, (ushort)(c.V1 & 0xFFFF));
                c.S1 = mem.ReadU32(c.S1);
                if (c.V0 == 0)
                {
                    break;
                }
                c.S0 = c.S0 + 1u;
            }
            c.S0 = c.S0 + 1u;
            goto L48;
            // L10 takes two operand bytes, which L16 skips together while word +32032 is nonzero.
            // S0 indexes the halfword tables at 0x80180000+6704 and +6712, and T2 holds flags. Bit
            // 0 of T2 selects one of two bytes at 0x80180000+6696 and one of two at +6700. S1
            // becomes the entry held in word +32080 (S1+44).
            L10:;
            c.V0 = 2149384192u; // 0x801D0000
            c.V0 = mem.ReadU32(c.V0 + 32032u);
            if (c.V0 != 0)
            {
                goto L16;
            }
            c.V1 = mem.ReadU32(c.S1);
            c.V0 = c.V1 + 1u;
            mem.WriteU32(c.S1, c.V0);
            c.S0 = mem.ReadU8(c.V1);
            c.V0 = c.V1 + 2u;
            mem.WriteU32(c.S1, c.V0);
            c.T2 = mem.ReadU8(c.V1 + 1u);
            c.S1 = mem.ReadU32(c.S1 + 44u);
            c.V0 = c.T2 & 1u;
            c.V1 = c.S0 << 1;
            c.At = 2149056512u; // 0x80180000
            c.At = c.At + c.V0;
            c.A0 = mem.ReadU8(c.At + 6696u);
            c.At = 2149056512u; // 0x80180000
            c.At = c.At + c.V0;
            c.A1 = mem.ReadU8(c.At + 6700u);
            c.At = 2149056512u; // 0x80180000
            c.At = c.At + c.V1;
            c.V1 = mem.ReadU16(c.At + 6704u);
            c.V0 = 148u;
            mem.WriteU16(c.S1 + 26u, (ushort)(c.V0 & 0xFFFF));
            // Bit 7 of T2 swaps which corners get the first byte A0 and which get A0+47. With the
            // bit clear, A0 goes to +12/+36 and A0+47 to +24/+48; with it set, the two are
            // reversed. Either way, the second byte A1 goes to +13/+25 and A1+72 to +37/+49.
            c.V0 = c.T2 & 128u;
            if (c.V0 == 0)
            {
                mem.WriteU16(c.S1 + 14u, (ushort)(c.V1 & 0xFFFF));
            }
            else
            {
                mem.WriteU16(c.S1 + 14u, (ushort)(c.V1 & 0xFFFF));
                c.V1 = c.A0;
                c.V0 = c.V1 + 47u;
                goto L11;
            }
            c.V0 = c.A0;
            c.V1 = c.V0 + 47u;
            L11:;
            mem.WriteU8(c.S1 + 36u, (byte)(c.V0 & 0xFF));
            mem.WriteU8(c.S1 + 12u, (byte)(c.V0 & 0xFF));
            mem.WriteU8(c.S1 + 48u, (byte)(c.V1 & 0xFF));
            mem.WriteU8(c.S1 + 24u, (byte)(c.V1 & 0xFF));
            c.V0 = c.A1;
            c.V1 = c.V0 + 72u;
            mem.WriteU8(c.S1 + 25u, (byte)(c.V0 & 0xFF));
            mem.WriteU8(c.S1 + 13u, (byte)(c.V0 & 0xFF));
            mem.WriteU8(c.S1 + 49u, (byte)(c.V1 & 0xFF));
            mem.WriteU8(c.S1 + 37u, (byte)(c.V1 & 0xFF));
            // All four x values are halfword +32040 − 30 and all four y values are halfword +32044
            // + 36. For example, 100 and 20 give 70 and 56.
            c.V0 = mem.ReadU16(c.S3);
            c.V0 = c.V0 - 30u;
            mem.WriteU16(c.S1 + 44u, (ushort)(c.V0 & 0xFFFF));
            mem.WriteU16(c.S1 + 32u, (ushort)(c.V0 & 0xFFFF));
            mem.WriteU16(c.S1 + 20u, (ushort)(c.V0 & 0xFFFF));
            mem.WriteU16(c.S1 + 8u, (ushort)(c.V0 & 0xFFFF));
            c.V0 = mem.ReadU16(c.S3 + 4u);
            c.V0 = c.V0 + 36u;
            mem.WriteU16(c.S1 + 46u, (ushort)(c.V0 & 0xFFFF));
            mem.WriteU16(c.S1 + 34u, (ushort)(c.V0 & 0xFFFF));
            mem.WriteU16(c.S1 + 22u, (ushort)(c.V0 & 0xFFFF));
            mem.WriteU16(c.S1 + 10u, (ushort)(c.V0 & 0xFFFF));
            // Halfword +32056 takes the S0-th entry of the table at 0x80180000+6712 before
            // CutsceneUnk1_no3 and CutsceneUnk4_no3 run.
            c.V0 = c.S0 << 1;
            c.At = 2149056512u; // 0x80180000
            c.At = c.At + c.V0;
            c.V0 = mem.ReadU16(c.At + 6712u);
            mem.WriteU16(c.S3 + 16u, (ushort)(c.V0 & 0xFFFF));
            c.RA = 2149315368u;
            CutsceneUnk1_no3(c, m);
            c.RA = 2149315376u;
            CutsceneUnk4_no3(c, m);
            // DrawCutsceneActorName_no3 receives the first operand byte in A0 and the entity in
            // A1. Halfword +32052 is then set to 6 and the step to 3.
            c.A0 = c.S0 & 65535u;
            c.A1 = c.S2;
            c.V0 = 510u;
            mem.WriteU16(c.S1 + 38u, (ushort)(c.V0 & 0xFFFF));
            mem.WriteU16(c.S1 + 50u, 0);
            c.RA = 2149315400u;
            DrawCutsceneActorName_no3(c, m);
            c.V0 = 6u;
            mem.WriteU16(c.S3 + 12u, (ushort)(c.V0 & 0xFFFF));
            c.V0 = 3u;
            mem.WriteU16(c.S2 + 44u, (ushort)(c.V0 & 0xFFFF));
            goto L48;
            // L12 does the same five-entry walk as L9. It then passes word +32088 to the function
            // held at 0x80040000−14412 and stores −1 there. −1 is also the failure result checked
            // after every call through 0x80040000−14408, so +32088 then reads as holding no entry.
            // Finally it sets +32052 to 6 and the step to 4.
            L12:;
            c.V0 = 2149384192u; // 0x801D0000
            c.V0 = mem.ReadU32(c.V0 + 32032u);
            if (c.V0 != 0)
            {
                c.V1 = 8u;
                goto L4;
            }
            c.V1 = 8u;
            c.S1 = 2149384192u; // 0x801D0000
            c.S1 = mem.ReadU32(c.S1 + 32060u);
            c.S0 = 0u;
            c.S0 = c.S0 + 1u;
            while (true)
            {
                Interrupts.Poll(c, m);
                c.V0 = (uint)((int)c.S0 < 5 ? 1u : 0u);
                mem.WriteU16(c.S1 + 50u, (ushort)(c.V1 & 0xFFFF));
                c.S1 = mem.ReadU32(c.S1);
                if (c.V0 == 0)
                {
                    break;
                }
                c.S0 = c.S0 + 1u;
            }
            c.S0 = c.S0 + 1u;
            c.S0 = 2149384192u; // 0x801D0000
            c.S0 = c.S0 + 32088u;
            c.A0 = mem.ReadU32(c.S0);
            c.V0 = 2147745792u; // 0x80040000
            c.V0 = mem.ReadU32(c.V0 - 14412u);
            c.RA = 2149315508u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = 0xFFFFFFFF;
            mem.WriteU32(c.S0, c.V0);
            c.V0 = 6u;
            c.At = 2149384192u; // 0x801D0000
            mem.WriteU16(c.At + 32052u, (ushort)(c.V0 & 0xFFFF));
            c.V0 = 4u;
            mem.WriteU16(c.S2 + 44u, (ushort)(c.V0 & 0xFFFF));
            goto L48;
            // L13 takes two bytes, skipped together at L16 while word +32032 is nonzero. The first
            // becomes halfword +32040 and the second halfword +32044. The entry linked after the
            // one at word +32080 gets the second byte at +10/+22 and that value + 72 at +34/+46.
            // The entry after that gets the value − 1 at +10 and byte 246 at +12. Then +32052
            // becomes 24, the step 5 and the sub-step 0.
            L13:;
            c.V0 = 2149384192u; // 0x801D0000
            c.V0 = mem.ReadU32(c.V0 + 32032u);
            if (c.V0 != 0)
            {
                goto L16;
            }
            c.V1 = mem.ReadU32(c.S3 - 4u);
            c.S1 = mem.ReadU32(c.S3 + 40u);
            c.V0 = c.V1 + 1u;
            mem.WriteU32(c.S3 - 4u, c.V0);
            c.A0 = mem.ReadU8(c.V1);
            c.V0 = c.V1 + 2u;
            mem.WriteU32(c.S3 - 4u, c.V0);
            mem.WriteU16(c.S3, (ushort)(c.A0 & 0xFFFF));
            c.V0 = mem.ReadU8(c.V1 + 1u);
            mem.WriteU16(c.S3 + 4u, (ushort)(c.V0 & 0xFFFF));
            c.S1 = mem.ReadU32(c.S1);
            mem.WriteU16(c.S1 + 22u, (ushort)(c.V0 & 0xFFFF));
            mem.WriteU16(c.S1 + 10u, (ushort)(c.V0 & 0xFFFF));
            c.V0 = mem.ReadU16(c.S3 + 4u);
            c.V0 = c.V0 + 72u;
            mem.WriteU16(c.S1 + 46u, (ushort)(c.V0 & 0xFFFF));
            mem.WriteU16(c.S1 + 34u, (ushort)(c.V0 & 0xFFFF));
            c.V0 = mem.ReadU16(c.S3 + 4u);
            c.S1 = mem.ReadU32(c.S1);
            c.V0 = c.V0 - 1u;
            mem.WriteU16(c.S1 + 10u, (ushort)(c.V0 & 0xFFFF));
            c.V0 = 246u;
            mem.WriteU8(c.S1 + 12u, (byte)(c.V0 & 0xFF));
            c.V0 = 24u;
            mem.WriteU16(c.S3 + 12u, (ushort)(c.V0 & 0xFFFF));
            c.V0 = 5u;
            mem.WriteU16(c.S2 + 44u, (ushort)(c.V0 & 0xFFFF));
            mem.WriteU16(c.S2 + 46u, 0);
            goto L48;
            // L14 sets +32052 to 24 and the step to 6, unless word +32032 is nonzero, in which
            // case the script continues.
            L14:;
            c.V0 = 2149384192u; // 0x801D0000
            c.V0 = mem.ReadU32(c.V0 + 32032u);
            if (c.V0 != 0)
            {
                c.V0 = 24u;
                goto L4;
            }
            c.V0 = 24u;
            c.At = 2149384192u; // 0x801D0000
            mem.WriteU16(c.At + 32052u, (ushort)(c.V0 & 0xFFFF));
            c.V0 = 6u;
            mem.WriteU16(c.S2 + 44u, (ushort)(c.V0 & 0xFFFF));
            goto L48;
            // With word +32032 zero, L15 behaves exactly as L28. Otherwise it falls into L16.
            L15:;
            c.V0 = 2149384192u; // 0x801D0000
            c.V0 = mem.ReadU32(c.V0 + 32032u);
            if (c.V0 == 0)
            {
                goto L28;
            }
            // L16 skips two operand bytes, the count read by L10, L13 and L28. Any handler sharing
            // this skip must take exactly two.
            L16:;
            c.V0 = mem.ReadU32(c.S1);
            c.V0 = c.V0 + 2u;
            mem.WriteU32(c.S1, c.V0);
            goto L4;
            // L17 waits while the function at 0x80040000−14344 returns zero. L19 rewinds the
            // pointer onto this byte and ends the call, so it is retried next call.
            L17:;
            c.V0 = 2149384192u; // 0x801D0000
            c.V0 = mem.ReadU32(c.V0 + 32032u);
            if (c.V0 != 0)
            {
                goto L4;
            }
            c.V0 = 2147745792u; // 0x80040000
            c.V0 = mem.ReadU32(c.V0 - 14344u);
            c.RA = 2149315808u;
            Dispatcher.Call(c, m, c.V0);
            if (c.V0 != 0)
            {
                goto L4;
            }
            goto L19;
            // L18 is the opposite test: it waits while the same function returns 1 and continues
            // on any other value.
            L18:;
            c.V0 = 2149384192u; // 0x801D0000
            c.V0 = mem.ReadU32(c.V0 + 32032u);
            if (c.V0 != 0)
            {
                goto L4;
            }
            c.V0 = 2147745792u; // 0x80040000
            c.V0 = mem.ReadU32(c.V0 - 14344u);
            c.RA = 2149315864u;
            Dispatcher.Call(c, m, c.V0);
            c.V1 = 1u;
            if (c.V0 != c.V1)
            {
                goto L4;
            }
            L19:;
            c.V0 = mem.ReadU32(c.S1);
            c.V0 = c.V0 - 1u;
            mem.WriteU32(c.S1, c.V0);
            goto L48;
            // L20 packs four operand bytes one per nibble into a 16-bit value for
            // SetCutsceneEnd_no3; bytes 1, 2, 3, 4 give 0x1234. The bytes are ORed unmasked, so
            // each must be 0–15.
            L20:;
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
            c.RA = 2149315980u;
            SetCutsceneEnd_no3(c, m);
            goto L4;
            // L21 reads a packed 16-bit value as in L20 and uses it unchanged as the address of a
            // halfword n. The pointer then moves to 4-byte entry n after the operand (n = 2 gives
            // operand end + 8). L23 decodes that entry like an L22 operand.
            L21:;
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
            goto L23;
            // L22 turns four packed bytes into the new script pointer: the 16-bit value plus
            // 0x100000. For example, 0x0A, 0x0B, 0x0C, 0x0D give 0x10ABCD.
            L22:;
            c.V1 = mem.ReadU32(c.S1);
            L23:;
            c.V0 = c.V1 + 1u;
            mem.WriteU32(c.S1, c.V0);
            c.T1 = mem.ReadU8(c.V1);
            c.V0 = c.V1 + 2u;
            mem.WriteU32(c.S1, c.V0);
            c.A0 = mem.ReadU8(c.V1 + 1u);
            c.V0 = c.V1 + 3u;
            mem.WriteU32(c.S1, c.V0);
            c.V0 = mem.ReadU8(c.V1 + 2u);
            // The fourth byte is read through word +32036, which was just set to the entry start +
            // 3. It equals the byte after the third only because S1 points at +32036.
            c.V1 = 2149384192u; // 0x801D0000
            c.V1 = mem.ReadU32(c.V1 + 32036u);
            c.T1 = c.T1 << 4;
            c.T1 = c.T1 | c.A0;
            c.T1 = c.T1 << 4;
            c.T1 = c.T1 | c.V0;
            c.V0 = mem.ReadU8(c.V1);
            c.T1 = c.T1 << 4;
            c.T1 = c.T1 | c.V0;
            c.V0 = 1048576u; // 0x100000
            c.V0 = c.T1 + c.V0;
            mem.WriteU32(c.S1, c.V0);
            goto L4;
            // L24 waits until bit k of word +32208 is set, where k is the operand byte. Only its
            // low 5 bits count, so k = 37 tests bit 5. Until then, L45 rewinds onto this byte and
            // the call ends. Once the bit is set, it is cleared and the operand consumed.
            L24:;
            c.V0 = 2149384192u; // 0x801D0000
            c.V0 = mem.ReadU32(c.V0 + 32036u);
            c.A0 = 2149384192u; // 0x801D0000
            c.A0 = mem.ReadU32(c.A0 + 32208u);
            c.V1 = mem.ReadU8(c.V0);
            c.V0 = c.A0 >> ((int)(c.V1 & 31));
            c.V0 = c.V0 & 1u;
            if (c.V0 == 0)
            {
                c.V0 = 1u;
                goto L45;
            }
            c.V0 = 1u;
            c.V0 = c.V0 << ((int)(c.V1 & 31));
            c.V0 = ~(0u | c.V0);
            c.V1 = mem.ReadU32(c.S1);
            c.V0 = c.V0 & c.A0;
            c.At = 2149384192u; // 0x801D0000
            mem.WriteU32(c.At + 32208u, c.V0);
            c.V1 = c.V1 + 1u;
            mem.WriteU32(c.S1, c.V1);
            goto L4;
            // L25 sets bit k of word +32208, and L30 clears it. L31 waits for it without clearing.
            // L49–L53 also set and test bits 5–8 of this word.
            L25:;
            c.V1 = mem.ReadU32(c.S1);
            c.A0 = 2149384192u; // 0x801D0000
            c.A0 = mem.ReadU32(c.A0 + 32208u);
            c.V0 = c.V1 + 1u;
            mem.WriteU32(c.S1, c.V0);
            c.V1 = mem.ReadU8(c.V1);
            c.V0 = 1u;
            c.V0 = c.V0 << ((int)(c.V1 & 31));
            c.V0 = c.V0 | c.A0;
            c.At = 2149384192u; // 0x801D0000
            mem.WriteU32(c.At + 32208u, c.V0);
            goto L4;
            // L26 clears halfword +32096, ending the CutsceneRun_no3 calls made near the top.
            L26:;
            c.At = 2149384192u; // 0x801D0000
            mem.WriteU16(c.At + 32096u, 0);
            goto L4;
            // L27 takes five bytes. While word +32032 is nonzero, all five are skipped.
            L27:;
            c.V0 = 2149384192u; // 0x801D0000
            c.V0 = mem.ReadU32(c.V0 + 32032u);
            if (c.V0 == 0)
            {
                c.A1 = 1u;
            }
            else
            {
                c.A1 = 1u;
                c.V0 = mem.ReadU32(c.S1);
                c.V0 = c.V0 + 5u;
                mem.WriteU32(c.S1, c.V0);
                goto L4;
            }
            // Bytes 1–4 pack into a 16-bit value plus 0x100000 for A0. Byte 5 selects a halfword
            // from the table at 0x80180000+6708 for A3. A1 = 1 and A2 = 0. The values 256, 48 and
            // 72 go to SP+16, +20 and +24 as the fifth to seventh arguments of LoadTPage.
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
            c.A0 = 1048576u; // 0x100000
            c.A0 = c.T1 + c.A0;
            c.V0 = c.T2 << 1;
            c.At = 2149056512u; // 0x80180000
            c.At = c.At + c.V0;
            c.A3 = mem.ReadU16(c.At + 6708u);
            c.V0 = 256u;
            mem.WriteU32(c.SP + 16u, c.V0);
            c.V0 = 48u;
            mem.WriteU32(c.SP + 20u, c.V0);
            c.V0 = 72u;
            mem.WriteU32(c.SP + 24u, c.V0);
            c.RA = 2149316512u;
            SoTN_main.LoadTPage(c, m);
            goto L4;
            // L28 packs two bytes as (b0 << 4) | b1 and passes them in A0 to the function held at
            // 0x80040000−14372; 3 and 5 give 0x35. That function pointer is also called with 1698,
            // 161, 783 and 1954 in the blocks below.
            L28:;
            c.V1 = mem.ReadU32(c.S1);
            c.V0 = c.V1 + 1u;
            mem.WriteU32(c.S1, c.V0);
            c.A2 = mem.ReadU8(c.V1);
            c.V0 = c.V1 + 2u;
            mem.WriteU32(c.S1, c.V0);
            c.A0 = mem.ReadU8(c.V1 + 1u);
            c.V0 = 2147745792u; // 0x80040000
            c.V0 = mem.ReadU32(c.V0 - 14372u);
            c.A1 = c.A2 << 4;
            c.A0 = c.A0 | c.A1;
            c.RA = 2149316572u;
            Dispatcher.Call(c, m, c.V0);
            goto L4;
            // L29 clears the same three words as the success path of L2.
            L29:;
            c.At = 2149384192u; // 0x801D0000
            mem.WriteU32(c.At + 32208u, 0u);
            c.At = 2149384192u; // 0x801D0000
            mem.WriteU32(c.At + 32032u, 0u);
            c.At = 2149384192u; // 0x801D0000
            mem.WriteU32(c.At + 32212u, 0u);
            goto L4;
            L30:;
            c.V1 = mem.ReadU32(c.S1);
            c.V0 = c.V1 + 1u;
            mem.WriteU32(c.S1, c.V0);
            c.V1 = mem.ReadU8(c.V1);
            c.V0 = 1u;
            c.V0 = c.V0 << ((int)(c.V1 & 31));
            c.V1 = 2149384192u; // 0x801D0000
            c.V1 = mem.ReadU32(c.V1 + 32208u);
            c.V0 = ~(0u | c.V0);
            c.V0 = c.V0 & c.V1;
            c.At = 2149384192u; // 0x801D0000
            mem.WriteU32(c.At + 32208u, c.V0);
            goto L4;
            // L31 works like L24, except that a set bit is only stepped over, not cleared. A clear
            // bit rewinds and ends the call.
            L31:;
            c.V0 = 2149384192u; // 0x801D0000
            c.V0 = mem.ReadU32(c.V0 + 32036u);
            c.V1 = mem.ReadU8(c.V0);
            c.V0 = 2149384192u; // 0x801D0000
            c.V0 = mem.ReadU32(c.V0 + 32208u);
            c.V0 = c.V0 >> ((int)(c.V1 & 31));
            c.V0 = c.V0 & 1;
            if (c.V0 == 0)
            {
                goto L45;
            }
            c.V0 = mem.ReadU32(c.S1);
            c.V0 = c.V0 + 1u;
            mem.WriteU32(c.S1, c.V0);
            goto L4;
            // L32 draws one script byte per call. With word +32032 nonzero, the byte is dropped
            // and the script continues.
            L32:;
            c.V0 = 2149384192u; // 0x801D0000
            c.V0 = mem.ReadU32(c.V0 + 32032u);
            if (c.V0 != 0)
            {
                goto L4;
            }
            // S1 is +32036, so this copies +32059 (set by L7) into the countdown at +32058. It
            // runs even for byte 32.
            c.V0 = mem.ReadU8(c.S1 + 23u);
            mem.WriteU8(c.S1 + 22u, (byte)(c.V0 & 0xFF));
            // Byte 32 draws nothing and only advances halfword +32046 by 2.
            c.V0 = 32u;
            if (c.V1 != c.V0)
            {
                c.A0 = c.SP + 32u;
            }
            else
            {
                c.A0 = c.SP + 32u;
                c.V1 = 2149384192u; // 0x801D0000
                c.V1 = c.V1 + 32046u;
                c.V0 = mem.ReadU16(c.V1);
                c.V0 = c.V0 + 2u;
                mem.WriteU16(c.V1, (ushort)(c.V0 & 0xFFFF));
                goto L48;
            }
            // The source rectangle on the stack has x = 896 + 2 × low nibble, y = 240 + 8 × high
            // nibble, width 2 and height 8. Byte 0x4A gives x 916, y 272.
            c.V0 = c.A2 & 15u;
            c.V0 = c.V0 << 1;
            c.V0 = c.V0 + 896u;
            mem.WriteU16(c.SP + 32u, (ushort)(c.V0 & 0xFFFF));
            c.V0 = c.A2 & 240u;
            c.V0 = c.V0 >> 1;
            c.A1 = 2149384192u; // 0x801D0000
            c.A1 = (uint)(short)mem.ReadU16(c.A1 + 32046u);
            c.V1 = 2149384192u; // 0x801D0000
            c.V1 = (uint)(short)mem.ReadU16(c.V1 + 32050u);
            c.V0 = c.V0 + 240u;
            mem.WriteU16(c.SP + 34u, (ushort)(c.V0 & 0xFFFF));
            c.V0 = 2u;
            mem.WriteU16(c.SP + 36u, (ushort)(c.V0 & 0xFFFF));
            c.V0 = 8u;
            mem.WriteU16(c.SP + 38u, (ushort)(c.V0 & 0xFFFF));
            // The destination is x = halfword +32046 and y = 256 + 12 × halfword +32050,
            // sign-extended to 16 bits. A counter of 3 gives 292.
            c.A2 = c.V1 << 1;
            c.A2 = c.A2 + c.V1;
            c.A2 = c.A2 << 2;
            c.A2 = c.A2 + 256u;
            c.A2 = c.A2 << 16;
            c.A2 = (uint)((int)c.A2 >> 16);
            c.RA = 2149316900u;
            SoTN_main.MoveImage(c, m);
            // Each drawn byte advances +32046 by 2, the width just copied. L6 resets it.
            c.V0 = 2149384192u; // 0x801D0000
            c.V0 = mem.ReadU16(c.V0 + 32046u);
            c.V0 = c.V0 + 2u;
            c.At = 2149384192u; // 0x801D0000
            mem.WriteU16(c.At + 32046u, (ushort)(c.V0 & 0xFFFF));
            goto L48;
            // L33 calls ScaleCutsceneAvatar_no3 with 2. Once halfword +32052 is 6 or more, the
            // step goes back by one.
            L33:;
            c.A0 = 2u;
            c.RA = 2149316940u;
            ScaleCutsceneAvatar_no3(c, m);
            c.V0 = 2149384192u; // 0x801D0000
            c.V0 = (uint)(short)mem.ReadU16(c.V0 + 32052u);
            c.V0 = (uint)((int)c.V0 < 6 ? 1 : 0);
            if (c.V0 != 0)
            {
                goto L48;
            }
            c.V0 = mem.ReadU16(c.S2 + 44u);
            c.V0 = c.V0 - 1u;
            mem.WriteU16(c.S2 + 44u, (ushort)(c.V0 & 0xFFFF));
            goto L48;
            // L34 widens the x span of the entry held in word +32080 by 4 at each end and its y
            // span by 6 per call. Starting from a counter of 24, that totals 96 and 144.
            L34:;
            c.S1 = 2149384192u; // 0x801D0000
            c.S1 = mem.ReadU32(c.S1 + 32080u);
            c.V0 = mem.ReadU16(c.S1 + 32u);
            c.A0 = mem.ReadU16(c.S1 + 44u);
            c.V1 = mem.ReadU16(c.S1 + 22u);
            c.A1 = mem.ReadU16(c.S1 + 46u);
            c.V0 = c.V0 - 4u;
            c.A0 = c.A0 + 4u;
            c.V1 = c.V1 - 6u;
            c.A1 = c.A1 + 6u;
            mem.WriteU16(c.S1 + 32u, (ushort)(c.V0 & 0xFFFF));
            mem.WriteU16(c.S1 + 8u, (ushort)(c.V0 & 0xFFFF));
            mem.WriteU16(c.S1 + 44u, (ushort)(c.A0 & 0xFFFF));
            mem.WriteU16(c.S1 + 20u, (ushort)(c.A0 & 0xFFFF));
            mem.WriteU16(c.S1 + 22u, (ushort)(c.V1 & 0xFFFF));
            mem.WriteU16(c.S1 + 10u, (ushort)(c.V1 & 0xFFFF));
            mem.WriteU16(c.S1 + 46u, (ushort)(c.A1 & 0xFFFF));
            mem.WriteU16(c.S1 + 34u, (ushort)(c.A1 & 0xFFFF));
            // The step returns to 1 when halfword +32052 counts down to 0 in its low 16 bits.
            c.V0 = 2149384192u; // 0x801D0000
            c.V0 = mem.ReadU16(c.V0 + 32052u);
            c.V0 = c.V0 - 1u;
            c.At = 2149384192u; // 0x801D0000
            mem.WriteU16(c.At + 32052u, (ushort)(c.V0 & 0xFFFF));
            c.V0 = c.V0 << 16;
            if (c.V0 != 0)
            {
                c.V0 = 1u;
                goto L48;
            }
            c.V0 = 1u;
            mem.WriteU16(c.S2 + 44u, (ushort)(c.V0 & 0xFFFF));
            // Table entries are 52 bytes from 0x80086FEC (0x80080000+28652), since ((n·3)·4 + n)·4
            // = 52n; index 2 is 0x80087054. Halfword +50 of every entry linked from there is
            // cleared, following the link word at offset 0 until it is zero.
            c.V1 = 2149384192u; // 0x801D0000
            c.V1 = mem.ReadU32(c.V1 + 32088u);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936u; // 0x80080000
            c.V1 = c.V1 + 28652u;
            c.S1 = c.V0 + c.V1;
            if (c.S1 == 0)
            {
                goto L48;
            }
            mem.WriteU16(c.S1 + 50u, 0);
            while (true)
            {
                Interrupts.Poll(c, m);
                c.S1 = mem.ReadU32(c.S1);
                if (c.S1 == 0)
                {
                    goto L48;
                }
                mem.WriteU16(c.S1 + 50u, 0);
            }
            // L35 reverses L34, moving 4 and 6 inward per call. The x value at +20/+44 is held at
            // halfword +32040 − 3 once it reaches +32040 − 2 or more. It ends with step 1 when
            // +32052 reaches 0.
            L35:;
            c.S1 = 2149384192u; // 0x801D0000
            c.S1 = mem.ReadU32(c.S1 + 32080u);
            c.V0 = mem.ReadU16(c.S1 + 32u);
            c.A0 = mem.ReadU16(c.S1 + 44u);
            c.V1 = mem.ReadU16(c.S1 + 22u);
            c.A1 = mem.ReadU16(c.S1 + 46u);
            c.V0 = c.V0 + 4u;
            c.A0 = c.A0 - 4u;
            c.V1 = c.V1 + 6u;
            c.A1 = c.A1 - 6u;
            mem.WriteU16(c.S1 + 32u, (ushort)(c.V0 & 0xFFFF));
            mem.WriteU16(c.S1 + 8u, (ushort)(c.V0 & 0xFFFF));
            mem.WriteU16(c.S1 + 44u, (ushort)(c.A0 & 0xFFFF));
            mem.WriteU16(c.S1 + 20u, (ushort)(c.A0 & 0xFFFF));
            mem.WriteU16(c.S1 + 22u, (ushort)(c.V1 & 0xFFFF));
            mem.WriteU16(c.S1 + 10u, (ushort)(c.V1 & 0xFFFF));
            mem.WriteU16(c.S1 + 46u, (ushort)(c.A1 & 0xFFFF));
            mem.WriteU16(c.S1 + 34u, (ushort)(c.A1 & 0xFFFF));
            c.V1 = 2149384192u; // 0x801D0000
            c.V1 = (uint)(short)mem.ReadU16(c.V1 + 32040u);
            c.V0 = (uint)(short)mem.ReadU16(c.S1 + 20u);
            c.A0 = c.V1;
            c.V1 = c.V1 - 2u;
            c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
            if (c.V0 == 0)
            {
                c.V0 = c.A0 - 3u;
                mem.WriteU16(c.S1 + 44u, (ushort)(c.V0 & 0xFFFF));
                mem.WriteU16(c.S1 + 20u, (ushort)(c.V0 & 0xFFFF));
            }
            c.V0 = 2149384192u; // 0x801D0000
            c.V0 = mem.ReadU16(c.V0 + 32052u);
            c.V0 = c.V0 - 1u;
            c.At = 2149384192u; // 0x801D0000
            mem.WriteU16(c.At + 32052u, (ushort)(c.V0 & 0xFFFF));
            c.V0 = c.V0 << 16;
            goto L41;
            // L36 branches on the sub-step at +46: 0 goes to L37, 1 to the fall-through block
            // below, and 2 to L39. Any other value ends the call.
            L36:;
            c.V1 = mem.ReadU16(c.S2 + 46u);
            c.A2 = 1u;
            if (c.V1 == c.A2)
            {
                c.V0 = (uint)((int)c.V1 < 2 ? 1u : 0u);
            }
            else
            {
                c.V0 = (uint)((int)c.V1 < 2 ? 1u : 0u);
                if (c.V0 != 0)
                {
                    if (c.V1 == 0)
                    {
                        c.A0 = 2u;
                        goto L37;
                    }
                    c.A0 = 2u;
                    goto L48;
                }
                c.V0 = 2u;
                if (c.V1 != c.V0)
                {
                    goto L48;
                }
                goto L39;
                // L37 sets word +32212 to 1 and calls the function at 0x80040000−14408 with A0 =
                // 2, A1 = 72. Its result, sign-extended from 16 bits, indexes the 52-byte table. A
                // result of −1 removes this entity.
                L37:;
                c.V0 = 2147745792u; // 0x80040000
                c.V0 = mem.ReadU32(c.V0 - 14408u);
                c.At = 2149384192u; // 0x801D0000
                mem.WriteU32(c.At + 32212u, c.A2);
                c.A1 = 72u;
                c.RA = 2149317416u;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = c.V0 << 16;
                c.V1 = (uint)((int)c.V0 >> 16);
                c.V0 = 0xFFFFFFFF;
                if (c.V1 != c.V0)
                {
                    c.V0 = c.V1 << 1;
                }
                else
                {
                    c.V0 = c.V1 << 1;
                    c.A0 = c.S2;
                    goto L47;
                }
                // The index is kept in +32084. Each linked entry i (from 0) is set up as follows:
                // bytes +4/+16 = 127, +5/+6/+17/+18 = 0, and +8/+20 = 247. Halfwords +10/+22 =
                // halfword +32044 + i, +38 = 510, +50 = 0, +44 = 3952, and +32 comes from the i-th
                // halfword at 0x80180000+6716.
                c.A2 = 2149384192u; // 0x801D0000
                c.A2 = c.A2 + 32084u;
                mem.WriteU32(c.A2, c.V1);
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V1 = 2148007936u; // 0x80080000
                c.V1 = c.V1 + 28652u;
                c.S1 = c.V0 + c.V1;
                if (c.S1 == 0)
                {
                    c.A0 = 0u;
                    goto L38;
                }
                c.A0 = 0u;
                c.A1 = 127u;
                c.V1 = 247u;
                c.T1 = c.A2 - 40u;
                c.T0 = 510u;
                c.A3 = 2149056512u; // 0x80180000
                c.A3 = c.A3 + 6716u;
                c.A2 = 3952u;
                while (true)
                {
                    Interrupts.Poll(c, m);
                    mem.WriteU8(c.S1 + 16u, (byte)(c.A1 & 0xFF));
                    mem.WriteU8(c.S1 + 4u, (byte)(c.A1 & 0xFF));
                    mem.WriteU8(c.S1 + 17u, 0);
                    mem.WriteU8(c.S1 + 5u, 0);
                    mem.WriteU8(c.S1 + 18u, 0);
                    mem.WriteU8(c.S1 + 6u, 0);
                    mem.WriteU16(c.S1 + 20u, (ushort)(c.V1 & 0xFFFF));
                    mem.WriteU16(c.S1 + 8u, (ushort)(c.V1 & 0xFFFF));
                    c.V0 = mem.ReadU16(c.T1);
                    mem.WriteU16(c.S1 + 38u, (ushort)(c.T0 & 0xFFFF));
                    mem.WriteU16(c.S1 + 50u, 0);
                    c.V0 = c.A0 + c.V0;
                    mem.WriteU16(c.S1 + 22u, (ushort)(c.V0 & 0xFFFF));
                    mem.WriteU16(c.S1 + 10u, (ushort)(c.V0 & 0xFFFF));
                    // A0 << 16 followed by an arithmetic >> 15 gives 2i with sign, the byte offset
                    // of halfword i.
                    c.V0 = c.A0 << 16;
                    c.V0 = (uint)((int)c.V0 >> 15);
                    c.V0 = c.V0 + c.A3;
                    c.V0 = mem.ReadU16(c.V0);
                    mem.WriteU16(c.S1 + 44u, (ushort)(c.A2 & 0xFFFF));
                    mem.WriteU16(c.S1 + 32u, (ushort)(c.V0 & 0xFFFF));
                    c.S1 = mem.ReadU32(c.S1);
                    if (c.S1 == 0)
                    {
                        break;
                    }
                    c.A0 = c.A0 + 1u;
                }
                c.A0 = c.A0 + 1u;
                goto L38;
            }
            // Sub-step 1: for each entry, +44 drops by +32 and then +32 grows by 2. +8 becomes +44
            // / 16 rounded toward zero, and values below 5 become 4. +44 starts as 3952 = 247 ×
            // 16, matching the 247 first put in +8.
            c.V0 = 2149384192u; // 0x801D0000
            c.V0 = mem.ReadU32(c.V0 + 32084u);
            c.V1 = c.V0 << 1;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V0 = 2148007936u; // 0x80080000
            c.V0 = c.V0 + 28652u;
            c.S1 = c.V1 + c.V0;
            if (c.S1 == 0)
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
                    mem.WriteU16(c.S1 + 44u, (ushort)(c.V0 & 0xFFFF));
                    c.V0 = mem.ReadU16(c.S1 + 32u);
                    c.V1 = (uint)(short)mem.ReadU16(c.S1 + 44u);
                    c.V0 = c.V0 + 2u;
                    if ((int)c.V1 >= 0)
                    {
                        mem.WriteU16(c.S1 + 32u, (ushort)(c.V0 & 0xFFFF));
                    }
                    else
                    {
                        mem.WriteU16(c.S1 + 32u, (ushort)(c.V0 & 0xFFFF));
                        c.V1 = c.V1 + 15u;
                    }
                    // Adding 15 before the shift for negatives makes >> 4 round toward zero: −20
                    // gives −1, not −2.
                    c.V0 = (uint)((int)c.V1 >> 4);
                    mem.WriteU16(c.S1 + 8u, (ushort)(c.V0 & 0xFFFF));
                    // A0 stays 0 only once every entry is at 4; the entries are then released
                    // below. Otherwise the sub-step stays 1.
                    c.V0 = (uint)((int)c.V0 < 5 ? 1 : 0);
                    if (c.V0 != 0)
                    {
                        mem.WriteU16(c.S1 + 8u, (ushort)(c.A1 & 0xFFFF));
                    }
                    else
                    {
                        c.A0 = 1u;
                    }
                    c.S1 = mem.ReadU32(c.S1);
                } while (c.S1 != 0);
            }
            c.V0 = c.A0 << 16;
            if (c.V0 != 0)
            {
                goto L48;
            }
            // Releases index +32084 through the function at 0x80040000−14412 and marks it −1. It
            // then writes 17 and 81 to halfword +50 of the two entries linked after the one at
            // word +32080.
            c.S0 = 2149384192u;
            c.S0 = c.S0 + 32084u;
            c.A0 = mem.ReadU32(c.S0);
            c.V0 = 2147745792u; // 0x80040000
            c.V0 = mem.ReadU32(c.V0 - 14412u);
            c.RA = 2149317816u;
            Dispatcher.Call(c, m, c.V0);
            c.S1 = 2149384192u; // 0x801D0000
            c.S1 = mem.ReadU32(c.S1 + 32080u);
            c.V0 = 0xFFFFFFFF;
            mem.WriteU32(c.S0, c.V0);
            c.S1 = mem.ReadU32(c.S1);
            c.V0 = 17u;
            mem.WriteU16(c.S1 + 50u, (ushort)(c.V0 & 0xFFFF));
            c.S1 = mem.ReadU32(c.S1);
            c.V0 = 81u;
            mem.WriteU16(c.S1 + 50u, (ushort)(c.V0 & 0xFFFF));
            L38:;
            c.V0 = mem.ReadU16(c.S2 + 46u);
            c.V0 = c.V0 + 1u;
            mem.WriteU16(c.S2 + 46u, (ushort)(c.V0 & 0xFFFF));
            goto L48;
            // L39, sub-step 2: steps bytes of the two entries after the one at word +32080 and
            // moves to step 1 once a pass changes nothing (A0 stays 0). In the first entry,
            // +4/+16/+28/+40 drop by 16 down to 0. The test reads +4 but the subtraction reads
            // +40, so the four must stay equal.
            L39:;
            c.S1 = 2149384192u; // 0x801D0000
            c.S1 = mem.ReadU32(c.S1 + 32080u);
            c.S1 = mem.ReadU32(c.S1);
            c.V0 = mem.ReadU8(c.S1 + 4u);
            c.V0 = (uint)(c.V0 < 16u ? 1 : 0);
            if (c.V0 == 0)
            {
                c.A0 = 0u;
            }
            else
            {
                c.A0 = 0u;
                mem.WriteU8(c.S1 + 40u, 0);
                mem.WriteU8(c.S1 + 28u, 0);
                mem.WriteU8(c.S1 + 16u, 0);
                mem.WriteU8(c.S1 + 4u, 0);
                goto L40;
            }
            c.V0 = mem.ReadU8(c.S1 + 40u);
            c.A0 = 1u;
            c.V0 = c.V0 - 16u;
            mem.WriteU8(c.S1 + 40u, (byte)(c.V0 & 0xFF));
            mem.WriteU8(c.S1 + 28u, (byte)(c.V0 & 0xFF));
            mem.WriteU8(c.S1 + 16u, (byte)(c.V0 & 0xFF));
            mem.WriteU8(c.S1 + 4u, (byte)(c.V0 & 0xFF));
            L40:;
            // +6/+18 climb by 8 until +6 is 127 or more, then are set to 127. For example, 120
            // becomes 128, then 127 on the next pass.
            c.V0 = mem.ReadU8(c.S1 + 6u);
            c.V0 = (uint)(c.V0 < 127u ? 1 : 0);
            if (c.V0 == 0)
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
            mem.WriteU8(c.S1 + 18u, (byte)(c.V0 & 0xFF));
            mem.WriteU8(c.S1 + 6u, (byte)(c.V0 & 0xFF));
            // In the second entry, +4/+5/+6 drop by 15 from +6 while +4 is 16 or more, then are
            // set to 16.
            c.S1 = mem.ReadU32(c.S1);
            c.V0 = mem.ReadU8(c.S1 + 4u);
            c.V0 = (uint)(c.V0 < 16u ? 1 : 0);
            if (c.V0 != 0)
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
            mem.WriteU8(c.S1 + 6u, (byte)(c.V0 & 0xFF));
            mem.WriteU8(c.S1 + 5u, (byte)(c.V0 & 0xFF));
            mem.WriteU8(c.S1 + 4u, (byte)(c.V0 & 0xFF));
            c.V0 = c.A0 << 16;
            L41:;
            if (c.V0 != 0)
            {
                c.V0 = 1u;
                goto L48;
            }
            c.V0 = 1u;
            mem.WriteU16(c.S2 + 44u, (ushort)(c.V0 & 0xFFFF));
            goto L48;
            // L42 counts halfword +32052 down. At 12 or more, byte +12 of the entry two links
            // after the one at +32080 drops by 20 on even counts and 21 on odd ones: 200 gives 180
            // or 179, wrapping mod 256. Below 12, the first linked entry's +34/+46 drop by 6. At 0
            // the step returns to 1. Both of these last two cases set +50 of the following entries
            // to 8.
            L42:;
            c.S1 = 2149384192u; // 0x801D0000
            c.S1 = mem.ReadU32(c.S1 + 32080u);
            c.V0 = 2149384192u; // 0x801D0000
            c.V0 = mem.ReadU16(c.V0 + 32052u);
            c.S1 = mem.ReadU32(c.S1);
            c.V0 = c.V0 - 1u;
            c.At = 2149384192u; // 0x801D0000
            mem.WriteU16(c.At + 32052u, (ushort)(c.V0 & 0xFFFF));
            c.V0 = c.V0 << 16;
            c.V1 = (uint)((int)c.V0 >> 16);
            c.V0 = (uint)((int)c.V1 < 12 ? 1 : 0);
            if (c.V0 == 0)
            {
                c.S1 = mem.ReadU32(c.S1);
                c.V1 = mem.ReadU8(c.S1 + 12u);
                c.V0 = c.V1 + 236u;
                mem.WriteU8(c.S1 + 12u, (byte)(c.V0 & 0xFF));
                c.V0 = 2149384192u; // 0x801D0000
                c.V0 = mem.ReadU16(c.V0 + 32052u);
                c.V0 = c.V0 & 1u;
                if (c.V0 == 0)
                {
                    c.V0 = c.V1 - 21u;
                    goto L48;
                }
                c.V0 = c.V1 - 21u;
                mem.WriteU8(c.S1 + 12u, (byte)(c.V0 & 0xFF));
                goto L48;
            }
            if (c.V1 != 0)
            {
                c.V0 = 1u;
            }
            else
            {
                c.V0 = 1u;
                mem.WriteU16(c.S2 + 44u, (ushort)(c.V0 & 0xFFFF));
                c.V0 = 8u;
                mem.WriteU16(c.S1 + 50u, (ushort)(c.V0 & 0xFFFF));
                goto L43;
            }
            c.V0 = mem.ReadU16(c.S1 + 46u);
            c.V0 = c.V0 - 6u;
            mem.WriteU16(c.S1 + 46u, (ushort)(c.V0 & 0xFFFF));
            mem.WriteU16(c.S1 + 34u, (ushort)(c.V0 & 0xFFFF));
            L43:;
            c.S1 = mem.ReadU32(c.S1);
            c.V0 = 8u;
            mem.WriteU16(c.S1 + 50u, (ushort)(c.V0 & 0xFFFF));
            goto L48;
            // L44 takes one tick off the countdown at S4; the script is not read this call.
            L44:;
            c.V0 = mem.ReadU8(c.S4);
            c.V0 = c.V0 - 1u;
            mem.WriteU8(c.S4, (byte)(c.V0 & 0xFF));
            goto L48;
            // L45 moves the script pointer back one byte onto the waiting byte, so L24 or L31 runs
            // again next call.
            L45:;
            c.V1 = 2149384192u; // 0x801D0000
            c.V1 = c.V1 + 32036u;
            c.V0 = mem.ReadU32(c.V1);
            c.V0 = c.V0 - 1u;
            mem.WriteU32(c.V1, c.V0);
            goto L48;
            // L46 sets byte 0x80040000−16863 to 1, which makes any later step 0 remove its entity.
            // It then calls the function at 0x80040000−14272 with A0 = 23, A1 = 1.
            L46:;
            c.A0 = 23u;
            c.V1 = 2147745792u; // 0x80040000
            c.V1 = mem.ReadU32(c.V1 - 14272u);
            c.V0 = 1u;
            c.At = 2147745792u; // 0x80040000
            mem.WriteU8(c.At - 16863u, (byte)(c.V0 & 0xFF));
            c.A1 = 1u;
            c.RA = 2149318324u;
            Dispatcher.Call(c, m, c.V1);
            // Clears the word L2 set to 1 and sets bit 2 of word 0x80040000−13564, the bit the
            // skip check at the top accepts. This entity is then removed.
            c.V1 = 2147745792u; // 0x80040000
            c.V1 = c.V1 - 13564u;
            c.V0 = mem.ReadU32(c.V1);
            c.A0 = c.S2;
            c.At = 2147745792u; // 0x80040000
            mem.WriteU32(c.At - 14588u, 0u);
            c.V0 = c.V0 | 4u;
            mem.WriteU32(c.V1, c.V0);
            L47:;
            c.RA = 2149318364u;
            DestroyEntity_no3(c, m);
            // Common exit: restores what the prologue saved and pops the 72-byte frame.
            L48:;
            c.RA = mem.ReadU32(c.SP + 68u);
            c.S4 = mem.ReadU32(c.SP + 64u);
            c.S3 = mem.ReadU32(c.SP + 60u);
            c.S2 = mem.ReadU32(c.SP + 56u);
            c.S1 = mem.ReadU32(c.SP + 52u);
            c.S0 = mem.ReadU32(c.SP + 48u);
            c.SP = c.SP + 72u;
            return;
            // L49–L69 are further handlers reached only through the two address tables. L49
            // initialises with 0x80180000+2768 and clears word 0x80040000−14152 (L55 sets it back
            // to 1). It also sets bit 8 (256) of word +32208, where the script's flag bytes can
            // test it.
            L49:;
            c.A0 = 2149056512u; // 0x80180000
            c.A0 = c.A0 + 2768u;
            c.RA = 2149318576u;
            InitializeEntity_no3(c, m);
            c.V0 = 252u;
            mem.WriteU32(c.S0 + 64u, c.V0);
            c.V0 = 8192u;
            c.At = 2147942400u; // 0x80070000
            mem.WriteU32(c.At + 12020u, c.V0);
            c.V0 = 2149384192u; // 0x801D0000
            c.V0 = mem.ReadU32(c.V0 + 32208u);
            c.V1 = 1u;
            c.At = 2147745792u; // 0x80040000
            mem.WriteU32(c.At - 14152u, 0u);
            c.At = 2147942400u; // 0x80070000
            mem.WriteU32(c.At + 12028u, c.V1);
            c.V0 = c.V0 | 256u;
            c.At = 2149384192u; // 0x801D0000
            mem.WriteU32(c.At + 32208u, c.V0);
            goto L59;
            // While halfword S4+2 is below 52, L50 stores 1 to byte 0x80070000+13584 and 8192 to
            // word 0x80070000+12020. From 52 on, it clears that word, sets bit 7 (128) of +32208,
            // and advances the step.
            L50:;
            c.V0 = (uint)(short)mem.ReadU16(c.S4 + 2u);
            c.V0 = (uint)((int)c.V0 < 52 ? 1 : 0);
            if (c.V0 != 0)
            {
                c.V0 = 1u;
                c.At = 2147942400u; // 0x80070000
                mem.WriteU8(c.At + 13584u, (byte)(c.V0 & 0xFF));
                c.V0 = 8192u;
                c.At = 2147942400u; // 0x80070000
                mem.WriteU32(c.At + 12020u, c.V0);
                c.V0 = 1u;
                goto L58;
            }
            c.At = 2147942400u; // 0x80070000
            mem.WriteU32(c.At + 12020u, 0u);
            c.V1 = mem.ReadU16(c.S2 + 44u);
            c.V0 = 2149384192u; // 0x801D0000
            c.V0 = mem.ReadU32(c.V0 + 32208u);
            c.V1 = c.V1 + 1u;
            c.V0 = c.V0 | 128u;
            c.At = 2149384192u; // 0x801D0000
            mem.WriteU32(c.At + 32208u, c.V0);
            mem.WriteU16(c.S2 + 44u, (ushort)(c.V1 & 0xFFFF));
            c.V0 = 1u;
            goto L58;
            // L51 waits for bit 5 (32) of +32208, set by the script. It then calls two function
            // pointers, the second with 1698. Next it creates up to six entities through
            // CreateEntityFromEntity_no3 with A0 = 89, numbering them 0–5 in halfword +48. A zero
            // result from the call at 2149340372 stops this early. Afterward +124 is set to 16 and
            // the step advances.
            L51:;
            c.V0 = 2149384192u; // 0x801D0000
            c.V0 = mem.ReadU32(c.V0 + 32208u);
            c.V0 = c.V0 & 32u;
            if (c.V0 == 0)
            {
                c.A0 = 1u;
            }
            else
            {
                c.A0 = 1u;
                c.V0 = 2147745792u; // 0x80040000
                c.V0 = mem.ReadU32(c.V0 - 14252u);
                c.S3 = 2148007936u; // 0x80080000
                c.S3 = c.S3 - 10152u;
                c.S1 = 0u;
                c.RA = 2149318792u;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = 2147745792u; // 0x80040000
                c.V0 = mem.ReadU32(c.V0 - 14372u);
                c.A0 = 1698u;
                c.RA = 2149318812u;
                Dispatcher.Call(c, m, c.V0);
                c.A0 = c.S3;
                while (true)
                {
                    Interrupts.Poll(c, m);
                    c.A1 = c.S3 + 6016u;
                    c.RA = 2149318824u;
                    Dispatcher.Call(c, m, 2149340372u);
                    c.S0 = c.V0;
                    if (c.S0 == 0)
                    {
                        c.A0 = 89u;
                        goto L52;
                    }
                    c.A0 = 89u;
                    c.A1 = c.S4;
                    c.A2 = c.S0;
                    c.RA = 2149318848u;
                    CreateEntityFromEntity_no3(c, m);
                    mem.WriteU16(c.S0 + 48u, (ushort)(c.S1 & 0xFFFF));
                    c.S1 = c.S1 + 1u;
                    c.V0 = (uint)((int)c.S1 < 6 ? 1 : 0);
                    if (c.V0 == 0)
                    {
                        break;
                    }
                    c.A0 = c.S3;
                }
                c.A0 = c.S3;
                L52:;
                c.V0 = 65536u; // 0x10000
                c.At = 2147942400u; // 0x80070000
                mem.WriteU32(c.At + 12020u, c.V0);
                c.V0 = mem.ReadU16(c.S2 + 44u);
                c.V1 = 16u;
                mem.WriteU16(c.S2 + 124u, (ushort)(c.V1 & 0xFFFF));
                c.V0 = c.V0 + 1u;
                mem.WriteU16(c.S2 + 44u, (ushort)(c.V0 & 0xFFFF));
            }
            c.V0 = 1u;
            goto L58;
            // L53 waits for bit 6 (64) of +32208, then counts +124 down from 16. At 0 it requests
            // an entry with A0 = 1, A1 = 1.
            L53:;
            c.V0 = 2149384192u; // 0x801D0000
            c.V0 = mem.ReadU32(c.V0 + 32208u);
            c.V0 = c.V0 & 64u;
            if (c.V0 == 0)
            {
                c.V0 = 1u;
                goto L57;
            }
            c.V0 = 1u;
            c.V0 = mem.ReadU16(c.S2 + 124u);
            c.V0 = c.V0 - 1u;
            mem.WriteU16(c.S2 + 124u, (ushort)(c.V0 & 0xFFFF));
            c.V0 = c.V0 & 65535u;
            if (c.V0 != 0)
            {
                c.V0 = 1u;
                goto L57;
            }
            c.V0 = 1u;
            c.A0 = 1u;
            c.V0 = 2147745792u; // 0x80040000
            c.V0 = mem.ReadU32(c.V0 - 14408u);
            c.A1 = 1u;
            c.RA = 2149318984u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 << 16;
            c.S1 = (uint)((int)c.V0 >> 16);
            c.V0 = 0xFFFFFFFF;
            if (c.S1 == c.V0)
            {
                c.V0 = c.S1 << 1;
            }
            else
            {
                // On success, the index goes to +100 and 0x800000 is ORed into +52. The entry
                // starts with bytes +4/+5/+6 at 0 and +12/+13 at 255, halfwords +8/+10 at 0, +38 =
                // 80 and +50 = 53.
                c.V0 = c.S1 << 1;
                c.V0 = c.V0 + c.S1;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.S1;
                c.V0 = c.V0 << 2;
                c.V1 = 2148007936u; // 0x80080000
                c.V1 = c.V1 + 28652u;
                c.A0 = c.V0 + c.V1;
                c.V0 = mem.ReadU32(c.S2 + 52u);
                c.V1 = 8388608u; // 0x800000
                mem.WriteU32(c.S2 + 100u, c.S1);
                c.V0 = c.V0 | c.V1;
                mem.WriteU32(c.S2 + 52u, c.V0);
                c.V0 = 255u;
                mem.WriteU8(c.A0 + 12u, (byte)(c.V0 & 0xFF));
                mem.WriteU8(c.A0 + 13u, (byte)(c.V0 & 0xFF));
                c.V0 = 80u;
                mem.WriteU16(c.A0 + 38u, (ushort)(c.V0 & 0xFFFF));
                c.V0 = 53u;
                mem.WriteU16(c.A0 + 8u, 0);
                mem.WriteU16(c.A0 + 10u, 0);
                mem.WriteU8(c.A0 + 5u, 0);
                mem.WriteU8(c.A0 + 6u, 0);
                mem.WriteU8(c.A0 + 4u, 0);
                mem.WriteU16(c.A0 + 50u, (ushort)(c.V0 & 0xFFFF));
                c.V0 = mem.ReadU16(c.S2 + 44u);
                c.V0 = c.V0 + 1u;
                mem.WriteU16(c.S2 + 44u, (ushort)(c.V0 & 0xFFFF));
                goto L56;
            }
            // On −1, +124 is put back to 1, so the request repeats next call.
            c.V0 = mem.ReadU16(c.S2 + 124u);
            c.V0 = c.V0 + 1u;
            mem.WriteU16(c.S2 + 124u, (ushort)(c.V0 & 0xFFFF));
            goto L56;
            // L54 raises bytes +4/+5/+6 of entry +100 by 8 per call; from 0 it reaches 240 after
            // 30 calls. Then the step advances and the entity at 0x80080000−13160 is removed. Bit
            // 0 of word 0x80070000+12532 is set, and the pointer at 0x80040000−14372 is called
            // with 161 and then 783.
            L54:;
            c.V1 = mem.ReadU32(c.S2 + 100u);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936u; // 0x80080000
            c.V1 = c.V1 + 28652u;
            c.A0 = c.V0 + c.V1;
            c.V0 = mem.ReadU8(c.A0 + 6u);
            c.V0 = c.V0 + 8u;
            mem.WriteU8(c.A0 + 4u, (byte)(c.V0 & 0xFF));
            c.V1 = mem.ReadU8(c.A0 + 4u);
            mem.WriteU8(c.A0 + 6u, (byte)(c.V0 & 0xFF));
            c.V1 = (uint)(c.V1 < 240u ? 1 : 0);
            if (c.V1 != 0)
            {
                mem.WriteU8(c.A0 + 5u, (byte)(c.V0 & 0xFF));
                goto L56;
            }
            mem.WriteU8(c.A0 + 5u, (byte)(c.V0 & 0xFF));
            c.V0 = mem.ReadU16(c.S2 + 44u);
            c.A0 = 2148007936u; // 0x80080000
            c.A0 = c.A0 - 13160u;
            c.V0 = c.V0 + 1u;
            mem.WriteU16(c.S2 + 44u, (ushort)(c.V0 & 0xFFFF));
            c.RA = 2149319240u;
            DestroyEntity_no3(c, m);
            c.A0 = 161u;
            c.A1 = 2147942400u; // 0x80070000
            c.A1 = c.A1 + 12532u;
            c.S0 = 2147745792u; // 0x80040000
            c.S0 = c.S0 - 14372u;
            c.V0 = mem.ReadU32(c.A1);
            c.V1 = mem.ReadU32(c.S0);
            c.V0 = c.V0 | 1u;
            mem.WriteU32(c.A1, c.V0);
            c.RA = 2149319280u;
            Dispatcher.Call(c, m, c.V1);
            c.V0 = mem.ReadU32(c.S0);
            c.A0 = 783u;
            c.RA = 2149319296u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = 1u;
            goto L57;
            // L55 lowers the same three bytes by 8. At 0 (30 calls from 240) this entity is
            // removed and word 0x80040000−14152 is set to 1. The slot at 0x80080000−16168 is then
            // emptied and refilled with A0 = 23, as in step 0.
            L55:;
            c.V1 = mem.ReadU32(c.S2 + 100u);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936u; // 0x80080000
            c.V1 = c.V1 + 28652u;
            c.A0 = c.V0 + c.V1;
            c.V0 = mem.ReadU8(c.A0 + 6u);
            c.V0 = c.V0 - 8u;
            mem.WriteU8(c.A0 + 4u, (byte)(c.V0 & 0xFF));
            c.V1 = mem.ReadU8(c.A0 + 4u);
            mem.WriteU8(c.A0 + 6u, (byte)(c.V0 & 0xFF));
            if (c.V1 != 0)
            {
                mem.WriteU8(c.A0 + 5u, (byte)(c.V0 & 0xFF));
            }
            else
            {
                mem.WriteU8(c.A0 + 5u, (byte)(c.V0 & 0xFF));
                c.A0 = c.S2;
                c.RA = 2149319384u;
                DestroyEntity_no3(c, m);
                c.S4 = 2148007936u; // 0x80080000
                c.S4 = c.S4 - 16168u;
                c.V0 = 1u;
                mem.WriteU32(c.S0 + 64u, 0u);
                c.At = 2147745792u; // 0x80040000
                mem.WriteU32(c.At - 14152u, c.V0);
                c.A0 = c.S4;
                c.RA = 2149319416u;
                DestroyEntity_no3(c, m);
                c.A0 = 23u;
                c.A1 = c.S4;
                c.RA = 2149319428u;
                CreateEntityFromCurrentEntity_no3(c, m);
            }
            L56:;
            c.V0 = 1u;
            L57:;
            c.At = 2147942400u; // 0x80070000
            mem.WriteU32(c.At + 12020u, 0u);
            L58:;
            c.At = 2147942400u; // 0x80070000
            mem.WriteU32(c.At + 12028u, c.V0);
            L59:;
            c.RA = mem.ReadU32(c.SP + 36u);
            c.S4 = mem.ReadU32(c.SP + 32u);
            c.S3 = mem.ReadU32(c.SP + 28u);
            c.S2 = mem.ReadU32(c.SP + 24u);
            c.S1 = mem.ReadU32(c.SP + 20u);
            c.S0 = mem.ReadU32(c.SP + 16u);
            c.SP = c.SP + 40u;
            return;
            // L60 initialises with 0x80180000+2816.
            L60:;
            c.A0 = 2149056512u; // 0x80180000
            c.A0 = c.A0 + 2816u;
            c.RA = 2149319588u;
            InitializeEntity_no3(c, m);
            goto L70;
            // L61 requests an entry with A0 = 4, A1 = 1 and does nothing more on −1. Indices below
            // 169 read halfwords +44/+46 of a 52-byte element from the table whose base is word
            // 0x80040000−14288.
            L61:;
            c.A0 = 4u;
            c.V0 = 2147745792u; // 0x80040000
            c.V0 = mem.ReadU32(c.V0 - 14408u);
            c.A1 = 1u;
            c.RA = 2149319620u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 << 16;
            c.S2 = (uint)((int)c.V0 >> 16);
            c.V0 = 0xFFFFFFFF;
            if (c.S2 == c.V0)
            {
                c.V1 = 8388608u; // 0x800000
                goto L70;
            }
            c.V1 = 8388608u; // 0x800000
            c.V0 = mem.ReadU32(c.S1 + 52u);
            mem.WriteU32(c.S1 + 100u, c.S2);
            c.V0 = c.V0 | c.V1;
            c.V1 = c.S0 & 65535u;
            mem.WriteU32(c.S1 + 52u, c.V0);
            c.V0 = (uint)(c.V1 < 169 ? 1 : 0);
            if (c.V0 == 0)
            {
                c.V0 = c.V1 << 1;
            }
            else
            {
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.V1;
                c.V1 = 2147745792u; // 0x80040000
                c.V1 = mem.ReadU32(c.V1 - 14288u);
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.V1;
                c.A0 = mem.ReadU16(c.V0 + 44u);
                c.A1 = mem.ReadU16(c.V0 + 46u);
                goto L62;
            }
            // Index 169 and up read +24/+26 of element n − 169 in a 32-byte table at word
            // 0x80040000−14284, so 170 reads offset 32.
            c.S0 = c.S0 - 169u;
            c.V0 = c.S0 & 65535u;
            c.V1 = 2147745792u; // 0x80040000
            c.V1 = mem.ReadU32(c.V1 - 14284u);
            c.V0 = c.V0 << 5;
            c.V0 = c.V0 + c.V1;
            c.A0 = mem.ReadU16(c.V0 + 24u);
            c.A1 = mem.ReadU16(c.V0 + 26u);
            L62:;
            c.V0 = 2147745792u; // 0x80040000
            c.V0 = mem.ReadU32(c.V0 - 14292u);
            c.A2 = c.S3;
            c.RA = 2149319768u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = c.S2 << 1;
            c.V0 = c.V0 + c.S2;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.S2;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936u; // 0x80080000
            c.V1 = c.V1 + 28652u;
            c.A3 = c.V0 + c.V1;
            // The entry's byte pairs come from S3: (S3 & 7)·16 | 1 and | 15, then (S3 & 24)·2 |
            // 129 and | 143. S3 = 10 gives 33, 47, 145 and 159.
            c.V1 = c.S3;
            c.A0 = c.V1 & 7u;
            c.A0 = c.A0 << 4;
            c.A1 = c.A0 | 1u;
            c.A0 = c.A0 | 15u;
            c.V1 = c.V1 & 24u;
            c.V1 = c.V1 << 1;
            c.A2 = c.V1 | 129u;
            c.V1 = c.V1 | 143u;
            c.V0 = 26u;
            mem.WriteU16(c.A3 + 26u, (ushort)(c.V0 & 0xFFFF));
            c.V0 = c.S3 + 464u;
            mem.WriteU16(c.A3 + 14u, (ushort)(c.V0 & 0xFFFF));
            c.V0 = 128u;
            mem.WriteU8(c.A3 + 42u, (byte)(c.V0 & 0xFF));
            mem.WriteU8(c.A3 + 30u, (byte)(c.V0 & 0xFF));
            mem.WriteU8(c.A3 + 18u, (byte)(c.V0 & 0xFF));
            mem.WriteU8(c.A3 + 6u, (byte)(c.V0 & 0xFF));
            mem.WriteU8(c.A3 + 41u, (byte)(c.V0 & 0xFF));
            mem.WriteU8(c.A3 + 29u, (byte)(c.V0 & 0xFF));
            mem.WriteU8(c.A3 + 17u, (byte)(c.V0 & 0xFF));
            mem.WriteU8(c.A3 + 5u, (byte)(c.V0 & 0xFF));
            mem.WriteU8(c.A3 + 40u, (byte)(c.V0 & 0xFF));
            mem.WriteU8(c.A3 + 28u, (byte)(c.V0 & 0xFF));
            mem.WriteU8(c.A3 + 16u, (byte)(c.V0 & 0xFF));
            mem.WriteU8(c.A3 + 4u, (byte)(c.V0 & 0xFF));
            c.V0 = 128u;
            mem.WriteU16(c.A3 + 38u, (ushort)(c.V0 & 0xFFFF));
            c.V0 = 8u;
            mem.WriteU8(c.A3 + 36u, (byte)(c.A1 & 0xFF));
            mem.WriteU8(c.A3 + 12u, (byte)(c.A1 & 0xFF));
            mem.WriteU8(c.A3 + 48u, (byte)(c.A0 & 0xFF));
            mem.WriteU8(c.A3 + 24u, (byte)(c.A0 & 0xFF));
            mem.WriteU8(c.A3 + 25u, (byte)(c.A2 & 0xFF));
            mem.WriteU8(c.A3 + 13u, (byte)(c.A2 & 0xFF));
            mem.WriteU8(c.A3 + 49u, (byte)(c.V1 & 0xFF));
            mem.WriteU8(c.A3 + 37u, (byte)(c.V1 & 0xFF));
            mem.WriteU16(c.A3 + 50u, (ushort)(c.V0 & 0xFFFF));
            c.V0 = mem.ReadU16(c.S1 + 44u);
            c.V0 = c.V0 + 1u;
            goto L68;
            // L63 passes the S3-th pair of signed halfwords at 0x80180000+6892 to
            // UnkEntityFunc0_no3. It then sets +124 to 16 and advances the step (L67).
            L63:;
            c.V0 = c.S3 << 2;
            c.At = 2149056512u; // 0x80180000
            c.At = c.At + c.V0;
            c.A0 = (uint)(short)mem.ReadU16(c.At + 6892u);
            c.At = 2149056512u; // 0x80180000
            c.At = c.At + c.V0;
            c.A1 = (uint)(short)mem.ReadU16(c.At + 6894u);
            c.RA = 2149320000u;
            UnkEntityFunc0_no3(c, m);
            goto L67;
            // L64: with +124 counting t down from 16, k = (16 − t)·7 / 16, rounded toward zero. k
            // is 0 at the start and 7 at the end; t = 8 gives 3.
            L64:;
            c.S0 = mem.ReadU16(c.S1 + 124u);
            c.S0 = c.S0 - 1u;
            mem.WriteU16(c.S1 + 124u, (ushort)(c.S0 & 0xFFFF));
            c.RA = 2149320028u;
            MoveEntity_no3(c, m);
            c.S0 = c.S0 & 65535u;
            c.V0 = 16u;
            c.V0 = c.V0 - c.S0;
            c.V1 = c.V0 << 3;
            c.A0 = c.V1 - c.V0;
            if ((int)c.A0 < 0)
            {
                c.A0 = c.A0 + 15u;
            }
            c.V1 = mem.ReadU32(c.S1 + 100u);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936u; // 0x80080000
            c.V1 = c.V1 + 28652u;
            c.A3 = c.V0 + c.V1;
            // The entry's corners are set to entity x (+2) and y (+6) minus k and plus k, a square
            // of side 2k around that point. At t = 0, +124 reloads from the S3-th halfword at
            // 0x80180000+6880 and the step advances.
            c.V0 = mem.ReadU16(c.S1 + 2u);
            c.V1 = (uint)((int)c.A0 >> 4);
            c.V0 = c.V0 - c.V1;
            mem.WriteU16(c.A3 + 32u, (ushort)(c.V0 & 0xFFFF));
            mem.WriteU16(c.A3 + 8u, (ushort)(c.V0 & 0xFFFF));
            c.A1 = mem.ReadU16(c.S1 + 6u);
            c.V0 = 6u;
            mem.WriteU16(c.A3 + 50u, (ushort)(c.V0 & 0xFFFF));
            c.V0 = mem.ReadU16(c.A3 + 8u);
            c.A1 = c.A1 - c.V1;
            c.V1 = c.V1 & 65535u;
            c.V1 = c.V1 << 1;
            mem.WriteU16(c.A3 + 10u, (ushort)(c.A1 & 0xFFFF));
            c.A0 = mem.ReadU16(c.A3 + 10u);
            c.V0 = c.V0 + c.V1;
            mem.WriteU16(c.A3 + 22u, (ushort)(c.A1 & 0xFFFF));
            mem.WriteU16(c.A3 + 44u, (ushort)(c.V0 & 0xFFFF));
            mem.WriteU16(c.A3 + 20u, (ushort)(c.V0 & 0xFFFF));
            c.A0 = c.A0 + c.V1;
            mem.WriteU16(c.A3 + 46u, (ushort)(c.A0 & 0xFFFF));
            if (c.S0 != 0)
            {
                mem.WriteU16(c.A3 + 34u, (ushort)(c.A0 & 0xFFFF));
                goto L70;
            }
            mem.WriteU16(c.A3 + 34u, (ushort)(c.A0 & 0xFFFF));
            c.V0 = c.S3 << 1;
            c.V1 = mem.ReadU16(c.S1 + 44u);
            c.At = 2149056512u; // 0x80180000
            c.At = c.At + c.V0;
            c.V0 = mem.ReadU16(c.At + 6880u);
            c.V1 = c.V1 + 1u;
            mem.WriteU16(c.S1 + 124u, (ushort)(c.V0 & 0xFFFF));
            mem.WriteU16(c.S1 + 44u, (ushort)(c.V1 & 0xFFFF));
            goto L70;
            // Every 8 calls, L65 calls the pointer at 0x80040000−14372 with 1954 and advances the
            // step. Bit 1 of +124 switches the entry's twelve bytes between two patterns: +4 group
            // at 192 with +5/+6 groups at 64, or all at 128. The patterns alternate every two
            // calls.
            L65:;
            c.V0 = mem.ReadU16(c.S1 + 124u);
            c.V0 = c.V0 - 1u;
            mem.WriteU16(c.S1 + 124u, (ushort)(c.V0 & 0xFFFF));
            c.V0 = c.V0 & 65535u;
            if (c.V0 != 0)
            {
                c.V0 = 8u;
            }
            else
            {
                c.V0 = 8u;
                mem.WriteU16(c.S1 + 124u, (ushort)(c.V0 & 0xFFFF));
                c.V0 = 2147745792u; // 0x80040000
                c.V0 = mem.ReadU32(c.V0 - 14372u);
                c.A0 = 1954u;
                c.RA = 2149320276u;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = mem.ReadU16(c.S1 + 44u);
                c.V0 = c.V0 + 1u;
                mem.WriteU16(c.S1 + 44u, (ushort)(c.V0 & 0xFFFF));
            }
            c.V1 = mem.ReadU32(c.S1 + 100u);
            c.A0 = 2148007936u; // 0x80080000
            c.A0 = c.A0 + 28652u;
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = mem.ReadU16(c.S1 + 124u);
            c.V1 = c.V1 & 2u;
            if (c.V1 == 0)
            {
                c.A3 = c.V0 + c.A0;
            }
            else
            {
                c.A3 = c.V0 + c.A0;
                c.V0 = 192u;
                mem.WriteU8(c.A3 + 40u, (byte)(c.V0 & 0xFF));
                mem.WriteU8(c.A3 + 28u, (byte)(c.V0 & 0xFF));
                mem.WriteU8(c.A3 + 16u, (byte)(c.V0 & 0xFF));
                mem.WriteU8(c.A3 + 4u, (byte)(c.V0 & 0xFF));
                c.V0 = 64u;
                mem.WriteU8(c.A3 + 42u, (byte)(c.V0 & 0xFF));
                mem.WriteU8(c.A3 + 30u, (byte)(c.V0 & 0xFF));
                mem.WriteU8(c.A3 + 18u, (byte)(c.V0 & 0xFF));
                mem.WriteU8(c.A3 + 6u, (byte)(c.V0 & 0xFF));
                mem.WriteU8(c.A3 + 41u, (byte)(c.V0 & 0xFF));
                mem.WriteU8(c.A3 + 29u, (byte)(c.V0 & 0xFF));
                mem.WriteU8(c.A3 + 17u, (byte)(c.V0 & 0xFF));
                mem.WriteU8(c.A3 + 5u, (byte)(c.V0 & 0xFF));
                goto L70;
            }
            c.V0 = 128u;
            mem.WriteU8(c.A3 + 42u, (byte)(c.V0 & 0xFF));
            mem.WriteU8(c.A3 + 30u, (byte)(c.V0 & 0xFF));
            mem.WriteU8(c.A3 + 18u, (byte)(c.V0 & 0xFF));
            mem.WriteU8(c.A3 + 6u, (byte)(c.V0 & 0xFF));
            mem.WriteU8(c.A3 + 41u, (byte)(c.V0 & 0xFF));
            mem.WriteU8(c.A3 + 29u, (byte)(c.V0 & 0xFF));
            mem.WriteU8(c.A3 + 17u, (byte)(c.V0 & 0xFF));
            mem.WriteU8(c.A3 + 5u, (byte)(c.V0 & 0xFF));
            mem.WriteU8(c.A3 + 40u, (byte)(c.V0 & 0xFF));
            mem.WriteU8(c.A3 + 28u, (byte)(c.V0 & 0xFF));
            mem.WriteU8(c.A3 + 16u, (byte)(c.V0 & 0xFF));
            mem.WriteU8(c.A3 + 4u, (byte)(c.V0 & 0xFF));
            goto L70;
            // L66 moves +10/+22 by −32 per call. While +124 is 2 or more, +32 gains 1 and +44
            // loses 1, with +8 and +20 taking their previous values. At 0 it reloads 16 and
            // advances.
            L66:;
            c.V1 = mem.ReadU32(c.S1 + 100u);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936u; // 0x80080000
            c.V1 = c.V1 + 28652u;
            c.A3 = c.V0 + c.V1;
            c.V0 = mem.ReadU16(c.A3 + 22u);
            c.V0 = c.V0 - 32u;
            mem.WriteU16(c.A3 + 22u, (ushort)(c.V0 & 0xFFFF));
            mem.WriteU16(c.A3 + 10u, (ushort)(c.V0 & 0xFFFF));
            c.V0 = mem.ReadU16(c.S1 + 124u);
            c.V0 = (uint)(c.V0 < 2 ? 1u : 0u);
            if (c.V0 == 0)
            {
                c.V1 = mem.ReadU16(c.A3 + 32u);
                c.A0 = mem.ReadU16(c.A3 + 44u);
                c.V0 = c.V1 + 1u;
                mem.WriteU16(c.A3 + 32u, (ushort)(c.V0 & 0xFFFF));
                c.V0 = c.A0 - 1u;
                mem.WriteU16(c.A3 + 8u, (ushort)(c.V1 & 0xFFFF));
                mem.WriteU16(c.A3 + 44u, (ushort)(c.V0 & 0xFFFF));
                mem.WriteU16(c.A3 + 20u, (ushort)(c.A0 & 0xFFFF));
            }
            c.V0 = mem.ReadU16(c.S1 + 124u);
            c.V0 = c.V0 - 1u;
            mem.WriteU16(c.S1 + 124u, (ushort)(c.V0 & 0xFFFF));
            c.V0 = c.V0 & 65535u;
            if (c.V0 != 0)
            {
                goto L70;
            }
            L67:;
            c.V0 = mem.ReadU16(c.S1 + 44u);
            c.V1 = 16u;
            mem.WriteU16(c.S1 + 124u, (ushort)(c.V1 & 0xFFFF));
            c.V0 = c.V0 + 1u;
            L68:;
            mem.WriteU16(c.S1 + 44u, (ushort)(c.V0 & 0xFFFF));
            goto L70;
            // L69 moves +34/+46 by −16 per call. When +124 reaches 0, it advances the step and
            // removes the entity in S1.
            L69:;
            c.V1 = mem.ReadU32(c.S1 + 100u);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936u; // 0x80080000
            c.V1 = c.V1 + 28652u;
            c.A3 = c.V0 + c.V1;
            c.V0 = mem.ReadU16(c.A3 + 46u);
            c.V0 = c.V0 - 16u;
            mem.WriteU16(c.A3 + 46u, (ushort)(c.V0 & 0xFFFF));
            mem.WriteU16(c.A3 + 34u, (ushort)(c.V0 & 0xFFFF));
            c.V0 = mem.ReadU16(c.S1 + 124u);
            c.V0 = c.V0 - 1u;
            mem.WriteU16(c.S1 + 124u, (ushort)(c.V0 & 0xFFFF));
            c.V0 = c.V0 & 65535u;
            if (c.V0 != 0)
            {
                c.A0 = c.S1;
            }
            else
            {
                c.A0 = c.S1;
                c.V0 = mem.ReadU16(c.S1 + 44u);
                c.V0 = c.V0 + 1u;
                mem.WriteU16(c.A0 + 44u, (ushort)(c.V0 & 0xFFFF));
                c.RA = 2149320732u;
                DestroyEntity_no3(c, m);
            }
            L70:;
            c.RA = mem.ReadU32(c.SP + 40u);
            c.S3 = mem.ReadU32(c.SP + 36u);
            c.S2 = mem.ReadU32(c.SP + 32u);
            c.S1 = mem.ReadU32(c.SP + 28u);
            c.S0 = mem.ReadU32(c.SP + 24u);
            c.SP = c.SP + 48u;
        }
#endif
    }
}
