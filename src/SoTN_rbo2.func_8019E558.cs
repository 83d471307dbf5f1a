/*
 * Update routines for objects reached through a pointer in A0, written against a MIPS-style
 * register context. Each saves RA and the S registers it uses in a frame below c.SP, keeps the
 * object in an S register, works on fields at fixed byte offsets, and restores the registers
 * before returning. func_8019E558, func_8019E920 and func_8019ECCC branch on a step halfword at
 * +44 and on bits 16, 32 and 64 of a shared word at 2149056512+2908 (written base+2908 below).
 * Children come from RBO2_AllocEntity, then RBO2_CreateEntityFromEntity when the result is
 * nonzero. func_8019E558 puts its own pointer in a child's +156 and waits on its own byte +144,
 * which func_8019E920's step 2 sets through +156.
 */
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
namespace Recompiled;
public static partial class SoTN_rbo2 {
    /// <summary>
    /// Runs one update of the object at A0. The step at +44 selects setup (0), idle (1), randomly
    /// spawning (2) or finished (3). A second pass then branches on the parameter at +48. The
    /// object stays in S1 throughout, and S1, S0 and RA are saved in a 72-byte frame that is
    /// released at L_8019EC0C.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void func_8019E558(CpuContext c, IMemory m) {
        // Memory is used through the concrete PSMemory type, so the cast throws if m is any other
        // IMemory.
        PSMemory a = (PSMemory)m;
        c.SP = c.SP - 72u;
        a.WriteU32(c.SP + 60u, c.S1);
        c.S1 = c.A0;
        a.WriteU32(c.SP + 64u, c.RA);
        a.WriteU32(c.SP + 56u, c.S0);
        // Steps 0 to 3 are dispatched here and any other value goes straight to the +48 pass at
        // L_8019E7EC. +44 is read unsigned and 1 is tested first, so the signed "< 2" test only
        // lets 0 through.
        c.V1 = a.ReadU16(c.S1 + 44u);
        c.V0 = 1u;
        if (c.V1 == c.V0) goto L_8019E5B4;
        c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
        if (c.V0 != 0u) goto L_8019E590;
        c.V0 = 2u;
        if (c.V1 == c.V0) goto L_8019E5B8;
        c.V0 = 3u;
        if (c.V1 == c.V0) goto L_8019E780;
        goto L_8019E7EC;
    L_8019E590:
        c.V0 = 3u;
        if (c.V1 == 0u) goto L_8019E59C;
        goto L_8019E7EC;
    L_8019E59C:
        c.V1 = a.ReadU16(c.S1 + 48u);
        if (c.V1 == c.V0) { c.V0 = 6u; goto L_8019E5C0; }
        c.V0 = 6u;
        if (c.V1 == c.V0) goto L_8019E5C0;
        goto L_8019E5D0;
    L_8019E5B4:
        c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
        goto L_8019E634;
    L_8019E5B8:
        c.V0 = 3u;
        goto L_8019E750;
    L_8019E5C0:
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 1256u;
        goto L_8019E5DC;
    L_8019E5D0:
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 1232u;
        goto L_8019E5DC;
    L_8019E5DC:
        c.RA = 2149180904u;
        RBO2_InitializeEntity(c, m);
        c.V1 = a.ReadU16(c.S1 + 48u);
        // The parameter is multiplied by 12 (times 3, then times 4) to index 12-byte records at
        // base+1938. For parameter 2 the halfword comes from base+1962, and it is stored at +86.
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V1 = a.ReadU8(c.S1 + 25u);
        c.At = 2149056512u;
        c.At = c.At + c.V0;
        c.V0 = a.ReadU16(c.At + 1938u);
        // Bit 4 of the flag byte at +25 is set without disturbing its other bits.
        c.V1 = c.V1 | 4u;
        a.WriteU8(c.S1 + 25u, (byte)c.V1);
        a.WriteU16(c.S1 + 86u, (ushort)c.V0);
    // Setup falls through into the step-1 body, so the first call also copies +156 into +30 and
    // can reach step 2 at once.
    L_8019E634:
        c.V0 = 2149056512u;
        // Step 1 moves to step 2 only while bit 16 of the global word is set; otherwise the step
        // is left as it is.
        c.V0 = a.ReadU32(c.V0 + 2908u);
        c.V1 = a.ReadU16(c.S1 + 156u);
        c.V0 = c.V0 & 16u;
        a.WriteU16(c.S1 + 30u, (ushort)c.V1);
        if (c.V0 == 0u) goto L_8019E7EC;
        c.V0 = 2u;
        a.WriteU16(c.S1 + 44u, (ushort)c.V0);
        goto L_8019E7EC;
    L_8019E750:
        c.V0 = a.ReadU16(c.S1 + 156u);
        a.WriteU16(c.S1 + 30u, (ushort)c.V0);
        c.RA = 2149181000u;
        Random_rbo2(c, m);
        c.V0 = c.V0 & 63u;
        if (c.V0 == 0u) goto L_8019E798;
        goto L_8019E7E4;
    L_8019E780:
        a.WriteU16(c.S1 + 86u, (ushort)0u);
        goto L_8019EC04;
    L_8019E798:
        c.A0 = 1620;
        c.RA = 2149181020u;
        RBO2_PlaySfxPositional(c, m);
        // A1 is A0 plus 6016. A zero result from RBO2_AllocEntity skips the spawn, and the step-3
        // check still runs.
        c.A0 = 2148007936u;
        c.A0 = c.A0 - 10152u;
        c.A1 = c.A0 + 6016;
        c.RA = 2149181036u;
        RBO2_AllocEntity(c, m);
        c.S0 = c.V0;
        if (c.S0 != 0u) goto L_8019E7D4;
        c.A0 = 31;
        goto L_8019E7E4;
    L_8019E7D4:
        c.A0 = 31;
        // The child is built from this object with 31 in A0. It gets parameter 0 at +48 and a +36
        // one higher than its parent's, so each generation counts up by one.
        c.A1 = c.S1;
        c.A2 = c.S0;
        c.RA = 2149181060u;
        RBO2_CreateEntityFromEntity(c, m);
        a.WriteU16(c.S0 + 48u, (ushort)0u);
        c.V0 = a.ReadU16(c.S1 + 36u);
        c.V0 = c.V0 + 1;
        a.WriteU16(c.S0 + 36u, (ushort)c.V0);
    L_8019E7E4:
        c.V0 = 2149056512u;
        c.V0 = a.ReadU32(c.V0 + 2908u);
        c.V0 = c.V0 & 64u;
        if (c.V0 == 0u) goto L_8019E808;
        c.V0 = 3u;
        goto L_8019E80C;
    L_8019E808:
        c.V0 = 3u;
        goto L_8019E7EC;
    L_8019E80C:
        a.WriteU16(c.S1 + 86u, (ushort)0u);
        a.WriteU16(c.S1 + 44u, (ushort)c.V0);
        goto L_8019E7EC;
    L_8019E7EC:
        c.V1 = a.ReadU16(c.S1 + 48u);
        c.V0 = 6u;
        if (c.V1 == c.V0) goto L_8019E8AC;
        c.V0 = (uint)((int)c.V1 < 7 ? 1 : 0);
        if (c.V0 != 0u) goto L_8019EA08;
        c.V0 = 3u;
        goto L_8019E9C8;
    L_8019E8AC:
        c.V0 = (uint)((int)c.V1 < 7 ? 1 : 0);
        goto L_8019EB24;
    L_8019E9C8:
        c.V0 = (uint)((int)c.V1 < 11 ? 1 : 0);
        if (c.V0 == 0u) goto L_8019EC0C;
        a.WriteU16(c.S1 + 60u, (ushort)0u);
        goto L_8019EC0C;
    L_8019EA08:
        c.V0 = 3u;
        if (c.V1 == c.V0) goto L_8019E88C;
        goto L_8019EC0C;
    L_8019E88C:
        c.V1 = a.ReadU16(c.S1 + 46u);
        c.V0 = 1u;
        if (c.V1 == 0u) goto L_8019E89C;
        if (c.V1 == c.V0) goto L_8019E980;
        c.V0 = 9u;
        goto L_8019E9A0;
    L_8019E89C:
        c.V1 = 2149056512u;
        // +86 is set to 10 before the test, so it is 10 even when the global at base+1924 is zero
        // and nothing is spawned.
        c.V1 = a.ReadU32(c.V1 + 1924u);
        c.V0 = 10u;
        a.WriteU16(c.S1 + 86u, (ushort)c.V0);
        if (c.V1 == 0u) goto L_8019E9A0;
        c.A0 = 2148007936u;
        c.A0 = c.A0 - 22184u;
        c.A1 = c.A0 + 6016;
        c.RA = 2149181252u;
        RBO2_AllocEntity(c, m);
        c.S0 = c.V0;
        // If allocation fails, the global at base+1924 is cleared and the sub-step stays 0, so the
        // next call sees zero and skips allocation.
        if (c.S0 != 0u) goto L_8019E8F4;
        c.A0 = 29;
        goto L_8019E958;
    L_8019E8F4:
        c.A0 = 29;
        c.A1 = c.S1;
        c.A2 = c.S0;
        c.RA = 2149181276u;
        RBO2_CreateEntityFromEntity(c, m);
        c.V0 = a.ReadU16(c.S1 + 20u);
        // The child gets a pointer back to this object at +156 and a copy of +20. This object's
        // byte +144 is then cleared, and the sub-step advances to 1 to wait for it.
        a.WriteU32(c.S0 + 156u, c.S1);
        a.WriteU16(c.S0 + 20u, (ushort)c.V0);
        c.V0 = a.ReadU16(c.S1 + 46u);
        a.WriteU8(c.S1 + 144u, (byte)0u);
        c.V0 = c.V0 + 1;
        a.WriteU16(c.S1 + 46u, (ushort)c.V0);
        goto L_8019E9A0;
    L_8019E958:
        c.At = 2149056512u;
        a.WriteU32(c.At + 1924u, 0u);
        goto L_8019E9A0;
    L_8019E980:
        c.V0 = 9u;
        // Sub-step 1 sets +86 to 9. Once byte +144 is nonzero, the global at base+1924 is cleared
        // and the sub-step returns to 0, allowing another spawn.
        c.V1 = a.ReadU8(c.S1 + 144u);
        a.WriteU16(c.S1 + 86u, (ushort)c.V0);
        if (c.V1 == 0u) goto L_8019E9A0;
        c.At = 2149056512u;
        a.WriteU32(c.At + 1924u, 0u);
        a.WriteU16(c.S1 + 46u, (ushort)0u);
    L_8019E9A0:
        c.V0 = 2149056512u;
        c.V0 = a.ReadU32(c.V0 + 2908u);
        c.V0 = c.V0 & 32u;
        if (c.V0 == 0u) goto L_8019E9E8;
        c.V0 = 10u;
        c.V1 = (uint)(short)a.ReadU16(c.S1 + 86u);
        if (c.V1 == c.V0) goto L_8019E9B4;
        goto L_8019EB24;
    L_8019E9B4:
        c.A0 = 2148007936u;
        c.A0 = c.A0 - 22184u;
        c.A1 = c.A0 + 6016;
        c.RA = 2149181408u;
        RBO2_AllocEntity(c, m);
        c.S0 = c.V0;
        if (c.S0 != 0u) goto L_8019E9E0;
        c.A0 = 29;
        goto L_8019EB24;
    L_8019E9E0:
        c.A0 = 29;
        c.A1 = c.S1;
        c.A2 = c.S0;
        c.RA = 2149181432u;
        RBO2_CreateEntityFromEntity(c, m);
        c.V0 = a.ReadU16(c.S1 + 20u);
        a.WriteU16(c.S0 + 20u, (ushort)c.V0);
        c.V0 = a.ReadU16(c.S1 + 30u);
        a.WriteU16(c.S0 + 30u, (ushort)c.V0);
        c.V0 = a.ReadU16(c.S1 + 36u);
        a.WriteU16(c.S0 + 36u, (ushort)c.V0);
        c.V0 = 9u;
        a.WriteU16(c.S1 + 86u, (ushort)c.V0);
        c.V0 = 8u;
        a.WriteU16(c.S1 + 46u, (ushort)c.V0);
        goto L_8019EB24;
    L_8019E9E8:
        c.V0 = 10u;
    L_8019EB24:
        c.S0 = (uint)(short)a.ReadU16(c.S1 + 30u);
        c.A0 = c.S0;
        c.RA = 2149181496u;
        SoTN_main.rsin(c, m);
        c.A0 = c.S0;
        c.V1 = c.V0 << 1;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 2;
        c.V1 = 0u - c.V1;
        c.V1 = (uint)((int)c.V1 >> 12);
        a.WriteU16(c.S1 + 16u, (ushort)c.V1);
        c.RA = 2149181528u;
        SoTN_main.rcos(c, m);
        // The cosine times 3, shifted right 10, is the same 12/4096 scale and goes to +18; a
        // cosine of 2048 stores 6. Only the low 16 bits are kept, so a cosine of -2048 stores -6.
        c.V1 = c.V0 << 1;
        c.V1 = c.V1 + c.V0;
        c.V0 = 2149056512u;
        c.V0 = a.ReadU32(c.V0 + 1928u);
        c.V1 = c.V1 >> 10;
        a.WriteU16(c.S1 + 18u, (ushort)c.V1);
        // +60 is recomputed on every steering pass: 1 while the global at base+1928 is nonzero,
        // and 0 otherwise.
        if (c.V0 == 0u) goto L_8019EB9C;
        c.V0 = 1u;
        a.WriteU16(c.S1 + 60u, (ushort)c.V0);
        goto L_8019EBA0;
    L_8019EB9C:
        a.WriteU16(c.S1 + 60u, (ushort)0u);
    L_8019EBA0:
        c.V0 = 2149056512u;
        c.V0 = a.ReadU32(c.V0 + 2908u);
        c.V0 = c.V0 & 32u;
        if (c.V0 == 0u) goto L_8019EC00;
        c.V0 = 14u;
        c.V1 = (uint)(short)a.ReadU16(c.S1 + 86u);
        if (c.V1 == c.V0) goto L_8019EBBC;
        goto L_8019EC0C;
    L_8019EBBC:
        c.A0 = 2148007936u;
        c.A0 = c.A0 - 22184u;
        c.A1 = c.A0 + 6016;
        c.RA = 2149181628u;
        RBO2_AllocEntity(c, m);
        c.S0 = c.V0;
        if (c.S0 != 0u) goto L_8019EBE4;
        c.A0 = 29;
        goto L_8019EC0C;
    L_8019EBE4:
        c.A0 = 29;
        c.A1 = c.S1;
        c.A2 = c.S0;
        c.RA = 2149181652u;
        RBO2_CreateEntityFromEntity(c, m);
        c.V0 = a.ReadU16(c.S1 + 20u);
        a.WriteU16(c.S0 + 20u, (ushort)c.V0);
        c.V0 = a.ReadU16(c.S1 + 30u);
        a.WriteU16(c.S0 + 30u, (ushort)c.V0);
        c.V0 = a.ReadU16(c.S1 + 36u);
        a.WriteU16(c.S0 + 36u, (ushort)c.V0);
        c.V0 = 13u;
        a.WriteU16(c.S1 + 86u, (ushort)c.V0);
        goto L_8019EC0C;
    L_8019EC00:
        c.V0 = 14u;
        goto L_8019EC0C;
    L_8019EC04:
        a.WriteU16(c.S1 + 60u, (ushort)0u);
    L_8019EC0C:
        c.RA = a.ReadU32(c.SP + 64u);
        c.S1 = a.ReadU32(c.SP + 60u);
        c.S0 = a.ReadU32(c.SP + 56u);
        c.SP = c.SP + 72u;
        return;
    }

    /// <summary>
    /// Moves the object in S2 through steps at +44. Step 0 sets up and step 1 flies with decaying
    /// speed toward coordinates held in two fixed halfwords. Step 2 homes on the object whose
    /// pointer is at +156, and step 3 zeroes velocity, then adds 16384 to +12 on every call. S0 to
    /// S4 and RA are saved in a 40-byte frame.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void func_8019E920(CpuContext c, IMemory m) {
        PSMemory a = (PSMemory)m;
        c.V0 = 2149056512u;
        // When bit 16 of the global word is set and the step is not 3, +60 is cleared. If the step
        // is also nonzero, func_801A5AD8 is called with 3 in A0 before the normal dispatch.
        c.V0 = a.ReadU32(c.V0 + 2908u);
        c.SP = c.SP - 40u;
        a.WriteU32(c.SP + 24u, c.S2);
        c.S2 = c.A0;
        a.WriteU32(c.SP + 36u, c.RA);
        a.WriteU32(c.SP + 32u, c.S4);
        a.WriteU32(c.SP + 28u, c.S3);
        a.WriteU32(c.SP + 20u, c.S1);
        c.V0 = c.V0 & 16u;
        a.WriteU32(c.SP + 16u, c.S0);
        if (c.V0 == 0u) goto L_8019EC84;
        c.V1 = a.ReadU16(c.S2 + 44u);
        c.V0 = 3u;
        if (c.V1 == c.V0) goto L_8019ECA8;
        c.V0 = a.ReadU16(c.S2 + 44u);
        a.WriteU16(c.S2 + 60u, (ushort)0u);
        if (c.V0 == 0u) goto L_8019EC84;
        c.A0 = 3u;
        c.RA = 2149181816u;
        func_801A5AD8(c, m);
    L_8019EC84:
        c.V1 = a.ReadU16(c.S2 + 44u);
    L_8019ECA8:
        c.A0 = 1u;
        if (c.V1 == c.A0) goto L_8019ECB8;
        c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
        if (c.V0 != 0u) goto L_8019ECC0;
        c.V0 = 2u;
        if (c.V1 == c.V0) goto L_8019ED0C;
        c.V0 = 3u;
        if (c.V1 == c.V0) goto L_8019ED4C;
        goto L_8019ED60;
    L_8019ECB8:
        c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
        goto L_8019ECDC;
    L_8019ECC0:
        if (c.V1 != 0u) goto L_8019ED60;
    L_8019ECC4:
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 1256u;
        c.RA = 2149181900u;
        RBO2_InitializeEntity(c, m);
        // Setup sets +86 to 15, byte +25 to 4 and the speed at +140 to 524288. The starting
        // heading at +130 is 2048 when +20 is zero and 0 otherwise. The step-1 body then runs in
        // the same call.
        c.V1 = a.ReadU16(c.S2 + 20u);
        c.V0 = 15u;
        a.WriteU16(c.S2 + 86u, (ushort)c.V0);
        c.V0 = 4u;
        a.WriteU8(c.S2 + 25u, (byte)c.V0);
        if (c.V1 != 0u) goto L_8019ECFC;
        c.V0 = 2048u;
        a.WriteU16(c.S2 + 130u, (ushort)c.V0);
        goto L_8019ED00;
    L_8019ECFC:
        a.WriteU16(c.S2 + 130u, (ushort)0u);
    L_8019ED00:
        c.V0 = 524288u;
        a.WriteU32(c.S2 + 140u, c.V0);
    L_8019ECDC:
        c.RA = 2149181956u;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149208652u);
        c.V0 = a.ReadU16(c.S2 + 30u);
        c.V1 = 2147745792u;
        // The value at +30 drops by 256 on every call. Sound 1646 plays only when the low three
        // bits of the word read from the fixed address are zero.
        c.V1 = a.ReadU32(c.V1 - 13928u);
        c.V0 = c.V0 - 256u;
        c.V1 = c.V1 & 7u;
        a.WriteU16(c.S2 + 30u, (ushort)c.V0);
        if (c.V1 != 0u) goto L_8019ED30;
        c.A0 = 1646;
        c.RA = 2149181992u;
        RBO2_PlaySfxPositional(c, m);
    L_8019ED30:
        c.S0 = 2147942400u;
        // The two fixed halfwords are compared with the object's +6 and +2. ratan2 gets the +6
        // difference in A0 and the +2 difference in A1.
        c.S0 = (uint)(short)a.ReadU16(c.S0 + 13274u);
        c.S1 = 2147942400u;
        c.S1 = (uint)(short)a.ReadU16(c.S1 + 13278u);
        c.A0 = (uint)(short)a.ReadU16(c.S2 + 6u);
        c.A1 = (uint)(short)a.ReadU16(c.S2 + 2u);
        c.A0 = c.S1 - c.A0;
        c.A1 = c.S0 - c.A1;
        c.RA = 2149182028u;
        SoTN_main.ratan2(c, m);
        // RBO2_GetNormalizedAngle gets 16 in A0, the heading at +130 in A1 and the target angle in
        // A2. Its result is sign-extended and used as this call's direction, but it is not stored
        // back into +130 here.
        c.A0 = 16;
        c.V0 = c.V0 << 16;
        c.A1 = (uint)(short)a.ReadU16(c.S2 + 130u);
        c.A2 = (uint)((int)c.V0 >> 16);
        c.RA = 2149182048u;
        RBO2_GetNormalizedAngle(c, m);
        c.S0 = c.V0 << 16;
        c.S0 = (uint)((int)c.S0 >> 16);
        c.A0 = c.S0;
        c.RA = 2149182064u;
        SoTN_main.rcos(c, m);
        c.V1 = a.ReadU32(c.S2 + 140u);
        {
            // The cosine is multiplied by the speed at +140, and only the low word of the product,
            // shifted right 12, goes into +8. For example, a cosine of 2048 and speed 524288 give
            // 262144.
            long mr = (long)(int)c.V0 * (long)(int)c.V1;
            c.LO = (uint)mr; c.HI = (uint)(mr >> 32);
        }
        c.A0 = c.S0;
        c.V0 = c.LO;
        c.V0 = (uint)((int)c.V0 >> 12);
        a.WriteU32(c.S2 + 8u, c.V0);
        c.RA = 2149182096u;
        SoTN_main.rsin(c, m);
        c.V1 = a.ReadU32(c.S2 + 140u);
        {
            long mr = (long)(int)c.V0 * (long)(int)c.V1;
            c.LO = (uint)mr; c.HI = (uint)(mr >> 32);
        }
        c.V1 = 2147745792u;
        c.V1 = a.ReadU32(c.V1 - 13928u);
        // When the low two bits of the fixed-address word are zero, a child is spawned with 30 in
        // A0. It receives this object's +86 as its +48 and copies of +20 and +30.
        c.V1 = c.V1 & 3u;
        c.V0 = c.LO;
        c.V0 = (uint)((int)c.V0 >> 12);
        a.WriteU32(c.S2 + 12u, c.V0);
        if (c.V1 != 0u) goto L_8019EDB0;
        c.A0 = 2148007936u;
        c.A0 = c.A0 - 10152u;
        c.A1 = 2148007936u;
        c.A1 = c.A1 - 4136u;
        c.RA = 2149182164u;
        RBO2_AllocEntity(c, m);
        c.S3 = c.V0;
        if (c.S3 != 0u) goto L_8019EDA0;
        c.A0 = 30;
        goto L_8019EDB0;
    L_8019EDA0:
        c.A0 = 30;
        c.A1 = c.S2;
        c.A2 = c.S3;
        c.RA = 2149182188u;
        RBO2_CreateEntityFromEntity(c, m);
        c.V0 = a.ReadU16(c.S2 + 86u);
        a.WriteU16(c.S3 + 48u, (ushort)c.V0);
        c.V0 = a.ReadU16(c.S2 + 20u);
        a.WriteU16(c.S3 + 20u, (ushort)c.V0);
        c.V0 = a.ReadU16(c.S2 + 30u);
        a.WriteU16(c.S3 + 30u, (ushort)c.V0);
    L_8019EDB0:
        c.V0 = a.ReadU32(c.S2 + 140u);
        c.V1 = (uint)((int)c.V0 >> 4);
        c.V0 = c.V0 - c.V1;
        a.WriteU32(c.S2 + 140u, c.V0);
        c.V0 = (uint)((int)c.V0 < 16384 ? 1 : 0);
        c.V1 = 32u;
        if (c.V0 == 0u) goto L_8019ED60;
        c.V0 = a.ReadU16(c.S2 + 44u);
        a.WriteU16(c.S2 + 128u, (ushort)c.V1);
        c.V0 = c.V0 + 1;
        a.WriteU16(c.S2 + 44u, (ushort)c.V0);
        goto L_8019ED60;
    L_8019ED0C:
        c.V0 = 3u;
        c.RA = 2149182284u;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149208652u);
        c.V0 = a.ReadU16(c.S2 + 30u);
        c.V1 = 2147745792u;
        c.V1 = a.ReadU32(c.V1 - 13928u);
        c.V0 = c.V0 - 256u;
        c.V1 = c.V1 & 7u;
        a.WriteU16(c.S2 + 30u, (ushort)c.V0);
        if (c.V1 != 0u) goto L_8019ED14;
        c.A0 = 1646;
        c.RA = 2149182320u;
        RBO2_PlaySfxPositional(c, m);
    L_8019ED14:
        c.S3 = a.ReadU32(c.S2 + 156u);
        c.V0 = (uint)(short)a.ReadU16(c.S2 + 2u);
        c.V1 = (uint)(short)a.ReadU16(c.S2 + 6u);
        c.S0 = (uint)(short)a.ReadU16(c.S3 + 2u);
        c.S1 = (uint)(short)a.ReadU16(c.S3 + 6u);
        c.S0 = c.S0 - c.V0;
        c.S1 = c.S1 - c.V1;
        c.A0 = c.S1;
        c.A1 = c.S0;
        c.RA = 2149182360u;
        SoTN_main.ratan2(c, m);
        {
            long mr = (long)(int)c.S0 * (long)(int)c.S0;
            c.LO = (uint)mr; c.HI = (uint)(mr >> 32);
        }
        c.V1 = c.LO;
        {
            long mr = (long)(int)c.S1 * (long)(int)c.S1;
            c.LO = (uint)mr; c.HI = (uint)(mr >> 32);
        }
        c.S0 = c.V0;
        c.A0 = c.LO;
        c.A0 = c.V1 + c.A0;
        c.RA = 2149182396u;
        SoTN_main.SquareRoot0(c, m);
        c.S4 = c.V0;
        // The turn limit is 48 at a distance of 32 or less and 96 beyond that; a distance of 40
        // passes 96.
        c.V0 = (uint)((int)c.S4 < 33 ? 1 : 0);
        c.A0 = 48;
        if (c.V0 != 0u) goto L_8019EE54;
        c.A0 = 96;
    L_8019EE54:
        c.A1 = (uint)(short)a.ReadU16(c.S2 + 130u);
        c.A2 = c.S0 << 16;
        c.A2 = (uint)((int)c.A2 >> 16);
        c.RA = 2149182432u;
        RBO2_GetNormalizedAngle(c, m);
        c.S1 = c.V0;
        c.S0 = c.S1 << 16;
        c.S0 = (uint)((int)c.S0 >> 16);
        c.A0 = c.S0;
        c.RA = 2149182452u;
        SoTN_main.rcos(c, m);
        c.A0 = c.S0;
        // Shifting left 18, then arithmetically right 12, multiplies by 64 within 32 bits. A
        // cosine of 2048 writes 131072 to +8, and the sine goes to +12 the same way, so step-2
        // speed does not decay.
        c.V0 = c.V0 << 18;
        c.V0 = (uint)((int)c.V0 >> 12);
        a.WriteU32(c.S2 + 8u, c.V0);
        c.RA = 2149182472u;
        SoTN_main.rsin(c, m);
        c.V0 = c.V0 << 18;
        c.V0 = (uint)((int)c.V0 >> 12);
        a.WriteU32(c.S2 + 12u, c.V0);
        // Within 8 units, sound 1654 plays and the target's byte +144 is set to 1, the flag
        // func_8019E558's sub-step 1 waits on. The routine at 2149207704 is then called with this
        // object in A0.
        c.V0 = (uint)((int)c.S4 < 8 ? 1 : 0);
        // The turned heading is written back to +130, so in this step the turn limit builds up
        // from call to call.
        a.WriteU16(c.S2 + 130u, (ushort)c.S1);
        if (c.V0 == 0u) goto L_8019ED60;
        c.A0 = 1654;
        c.RA = 2149182504u;
        RBO2_PlaySfxPositional(c, m);
        c.V0 = 1u;
        a.WriteU8(c.S3 + 144u, (byte)c.V0);
        c.A0 = c.S2;
        c.RA = 2149182520u;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149207704u);
        goto L_8019ED60;
    L_8019ED4C:
        c.V0 = a.ReadU16(c.S2 + 46u);
        if (c.V0 == 0u) goto L_8019EF1C;
        if (c.V0 != c.A0) goto L_8019ED60;
        goto L_8019EF4C;
    L_8019EF1C:
        c.V0 = a.ReadU16(c.S2 + 46u);
        c.V1 = a.ReadU32(c.S2 + 52u);
        c.A0 = 2147483648u;
        a.WriteU16(c.S2 + 60u, (ushort)0u);
        a.WriteU32(c.S2 + 8u, 0u);
        a.WriteU32(c.S2 + 12u, 0u);
        c.V0 = c.V0 + 1;
        c.V1 = c.V1 | c.A0;
        a.WriteU32(c.S2 + 52u, c.V1);
        a.WriteU16(c.S2 + 46u, (ushort)c.V0);
    L_8019EF4C:
        c.RA = 2149182608u;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149208652u);
        // Each sub-step-1 call adds 16384 to the word at +12 and lowers +30 by 128, after the
        // dispatched routine has run.
        c.V0 = a.ReadU32(c.S2 + 12u);
        c.V1 = a.ReadU16(c.S2 + 30u);
        c.V0 = c.V0 + 16384u;
        c.V1 = c.V1 - 128u;
        a.WriteU32(c.S2 + 12u, c.V0);
        a.WriteU16(c.S2 + 30u, (ushort)c.V1);
    L_8019ED60:
        c.RA = a.ReadU32(c.SP + 36u);
        c.S4 = a.ReadU32(c.SP + 32u);
        c.S3 = a.ReadU32(c.SP + 28u);
        c.S2 = a.ReadU32(c.SP + 24u);
        c.S1 = a.ReadU32(c.SP + 20u);
        c.S0 = a.ReadU32(c.SP + 16u);
        c.SP = c.SP + 40u;
        return;
    }

    /// <summary>
    /// Runs a timer object. With bit 16 of the global word set, the routine at 2149207704 is called
    /// at once with the object in A0. Otherwise step 0 sets up, byte +108 counts down by 8 per
    /// call, and the same routine is called when it reaches 0.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void func_8019ECCC(CpuContext c, IMemory m) {
        PSMemory a = (PSMemory)m;
        c.V0 = 2149056512u;
        c.V0 = a.ReadU32(c.V0 + 2908u);
        c.SP = c.SP - 24u;
        a.WriteU32(c.SP + 16u, c.S0);
        c.S0 = c.A0;
        c.V0 = c.V0 & 16u;
        a.WriteU32(c.SP + 20u, c.RA);
        if (c.V0 != 0u) goto L_8019ED64;
        c.V0 = a.ReadU16(c.S0 + 44u);
        if (c.V0 != 0u) goto L_8019ED34;
        // Setup uses table base+1244 and sets +25 to 8, +24 to 48 and +108 to 96, and copies the
        // +48 parameter into +86. A nonzero signed +30 also sets bit 4 of +25.
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 1244u;
        c.RA = 2149182732u;
        RBO2_InitializeEntity(c, m);
        c.V1 = a.ReadU16(c.S0 + 48u);
        c.A0 = (uint)(short)a.ReadU16(c.S0 + 30u);
        c.V0 = 8u;
        a.WriteU8(c.S0 + 25u, (byte)c.V0);
        c.V0 = 48u;
        a.WriteU8(c.S0 + 24u, (byte)c.V0);
        c.V0 = 96u;
        a.WriteU8(c.S0 + 108u, (byte)c.V0);
        a.WriteU16(c.S0 + 86u, (ushort)c.V1);
        if (c.A0 == 0u) goto L_8019ED34;
        c.V0 = a.ReadU8(c.S0 + 25u);
        c.V0 = c.V0 | 4u;
        a.WriteU8(c.S0 + 25u, (byte)c.V0);
    L_8019ED34:
        c.V0 = a.ReadU8(c.S0 + 108u);
        c.V0 = c.V0 + 248u;
        a.WriteU8(c.S0 + 108u, (byte)c.V0);
        c.V0 = a.ReadU8(c.S0 + 108u);
        // A0 is loaded with the object before the test so the call at L_8019ED64 receives it. On
        // the bit-16 path, A0 still holds the original argument, which is the same pointer.
        c.A0 = c.S0;
        if (c.V0 != 0u) goto L_8019ED74;
    L_8019ED64:
        c.RA = 2149182828u;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149207704u);
    L_8019ED74:
        c.RA = a.ReadU32(c.SP + 20u);
        c.S0 = a.ReadU32(c.SP + 16u);
        c.SP = c.SP + 24u;
        return;
    }

    /// <summary>
    /// Places the object relative to an anchor. The two position words are copied from the
    /// structure whose pointer is at +160 into +0 and +4, then offset along an angle by the signed
    /// radius at +158.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void func_8019ED80(CpuContext c, IMemory m) {
        PSMemory a = (PSMemory)m;
        c.SP = c.SP - 32u;
        a.WriteU32(c.SP + 20u, c.S1);
        c.S1 = c.A0;
        a.WriteU32(c.SP + 24u, c.RA);
        a.WriteU32(c.SP + 16u, c.S0);
        // The angle is the halfword at +156 plus the one at +172. It is negated when halfword +20
        // of the structure whose pointer is read from the fixed address is nonzero, then
        // sign-extended to 16 bits.
        c.S0 = a.ReadU16(c.S1 + 156u);
        c.V0 = a.ReadU16(c.S1 + 172u);
        c.V1 = 2147942400u;
        c.V1 = a.ReadU32(c.V1 - 15432u);
        c.A0 = c.S0 + c.V0;
        c.V0 = a.ReadU16(c.V1 + 20u);
        if (c.V0 != 0u) goto L_8019EDC8;
        c.S0 = c.A0;
        goto L_8019EDCC;
    L_8019EDC8:
        c.S0 = 0u - c.A0;
    L_8019EDCC:
        c.V1 = a.ReadU32(c.S1 + 160u);
        c.S0 = c.S0 << 16;
        c.V0 = a.ReadU32(c.V1);
        c.S0 = (uint)((int)c.S0 >> 16);
        a.WriteU32(c.S1, c.V0);
        c.V0 = a.ReadU32(c.V1 + 4u);
        c.A0 = c.S0;
        a.WriteU32(c.S1 + 4u, c.V0);
        c.RA = 2149182944u;
        SoTN_main.rsin(c, m);
        // +0 is reduced by (radius × sine) << 4 and +4 is increased by (radius × cosine) << 4,
        // using the low 32 bits of each product. A radius of 10 with a sine of 4096 subtracts
        // 655360.
        c.V1 = (uint)(short)a.ReadU16(c.S1 + 158u);
        {
            long mr = (long)(int)c.V1 * (long)(int)c.V0;
            c.LO = (uint)mr; c.HI = (uint)(mr >> 32);
        }
        c.A0 = c.S0;
        c.V1 = a.ReadU32(c.S1);
        c.V0 = c.LO;
        c.V0 = c.V0 << 4;
        c.V1 = c.V1 - c.V0;
        a.WriteU32(c.S1, c.V1);
        c.RA = 2149182984u;
        SoTN_main.rcos(c, m);
        c.V1 = (uint)(short)a.ReadU16(c.S1 + 158u);
        {
            long mr = (long)(int)c.V1 * (long)(int)c.V0;
            c.LO = (uint)mr; c.HI = (uint)(mr >> 32);
        }
        c.V0 = a.ReadU8(c.S1 + 168u);
        c.V1 = a.ReadU32(c.S1 + 4u);
        c.V0 = c.V0 | 1u;
        // Bit 0 of byte +168 is set on every call, keeping its other bits.
        a.WriteU8(c.S1 + 168u, (byte)c.V0);
        c.V0 = c.LO;
        c.V0 = c.V0 << 4;
        c.V0 = c.V0 + c.V1;
        a.WriteU32(c.S1 + 4u, c.V0);
        c.RA = a.ReadU32(c.SP + 24u);
        c.S1 = a.ReadU32(c.SP + 20u);
        c.S0 = a.ReadU32(c.SP + 16u);
        c.SP = c.SP + 32u;
        return;
    }
}
