namespace Recompiled
{
  using ZalriVel.Runtime;
  using ZalriVel.Runtime.Context;
  using ZalriVel.Runtime.Memory;
  using Recompiled.Translation;
  using System.Runtime.CompilerServices;

  /// <summary>
  /// Provides native method implementations for SoTN.dra.
  /// </summary>
  public static partial class SoTN_dra
  {
    /// <summary>
    /// Copies A0's low byte into three consecutive bytes, offsets 0x19..0x1B, of both draw
    /// environments, so all three channels get the same value. For example, A0 = 0x40 gives (0x40,
    /// 0x40, 0x40).
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void SetGPUBuffRGB(CpuContext c, IMemory m)
    {
      // 0x80040000 - 0x34DB = 0x8003CB25, which is 0x19 past the first environment at 0x8003CB0C.
      // 0x80054319 is 0x19 past the second environment at 0x80054300.
      PSMemory psMem = (PSMemory)m;
      // lui $at, 0x8004
      c.At = 2147745792;
      // sb $a0, -0x34db($at)
      psMem.WriteU8(c.At - 13531, (byte)c.A0);
      // lui $at, 0x8004
      c.At = 2147745792;
      // sb $a0, -0x34da($at)
      psMem.WriteU8(c.At - 13530, (byte)c.A0);
      // lui $at, 0x8004
      c.At = 2147745792;
      // sb $a0, -0x34d9($at)
      psMem.WriteU8(c.At - 13529, (byte)c.A0);
      // lui $at, 0x8005
      c.At = 2147811328;
      // sb $a0, 0x4319($at)
      psMem.WriteU8(c.At + 17177, (byte)c.A0);
      // lui $at, 0x8005
      c.At = 2147811328;
      // sb $a0, 0x431a($at)
      psMem.WriteU8(c.At + 17178, (byte)c.A0);
      // lui $at, 0x8005
      c.At = 2147811328;
      // sb $a0, 0x431b($at)
      psMem.WriteU8(c.At + 17179, (byte)c.A0);
    }
    
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_800E34DC(CpuContext c, IMemory m)
    {
      if (!PreHook.Run(WidescreenPatch.ConfigStageClipWide, c, m))
        return;
      func_800E34DC_Impl(c, m);
    }
    
    /// <summary>
    /// Sets the clip rectangle of both draw environments to rows 20..226 (clip y = 0x14, height
    /// 0xCF = 207, so 20 + 207 = 227 is the first row outside). A0 selects where the second
    /// environment sits. Nonzero means it was placed at y = 256, so its clip y becomes 0x114 = 256
    /// + 20. Zero means both sit at y = 0, so its clip y stays 20.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_800E34DC_Impl(CpuContext c, IMemory m)
    {
      // RA is saved here and reloaded at the end. Each call first loads the emulated return
      // address into RA, so the caller sees its own RA restored.
      PSMemory psMem = (PSMemory)m;
      // addiu $sp, $sp, -0x18
      c.SP = c.SP - 0x18;
      // addiu $v1, $zero, 0x14
      c.V1 = (uint)((0 + 0x14));
      // addiu $v0, $zero, 0xcf
      c.V0 = (uint)((0 + 0xcf));
      // sw $ra, 0x10($sp)
      psMem.WriteU32(c.SP + 16, c.RA);
      // lui $at, 0x8004
      c.At = 2147745792;
      // sh $v1, -0x34f2($at)
      psMem.WriteU16(c.At - 13554, (ushort)c.V1);
      // lui $at, 0x8004
      c.At = 2147745792;
      // sh $v0, -0x34ee($at)
      psMem.WriteU16(c.At - 13550, (ushort)c.V0);
      // addiu $v0, $zero, 0x114
      c.V0 = (uint)((0 + 0x114));
      // beqz $a0, 0x800e3528
      if (c.A0 == 0)
        goto L_800E3528;
      // lui $at, 0x8005
      c.At = 2147811328;
      // sh $v0, 0x4302($at)
      psMem.WriteU16(c.At + 17154, (ushort)c.V0);
      // addiu $v0, $zero, 0xcf
      c.V0 = (uint)((0 + 0xcf));
      // j 0x800e352c
      goto L_800E352C;
      // Side-by-side layout: the second draw environment starts at y = 0, so it uses the same clip
      // y of 20 as the first.
      L_800E3528:
      // lui $at, 0x8005
      c.At = 2147811328;
      // sh $v1, 0x4302($at)
      psMem.WriteU16(c.At + 17154, (ushort)c.V1);
      // addiu $v0, $zero, 0xcf
      c.V0 = (uint)((0 + 0xcf));
      // Both paths rejoin with V0 = 0xCF, the clip height written to the second environment.
      L_800E352C:
      // lui $at, 0x8005
      c.At = 2147811328;
      // sh $v0, 0x4306($at)
      psMem.WriteU16(c.At + 17158, (ushort)c.V0);
      // addiu $v0, $zero, 1
      c.V0 = (uint)((0 + 1));
      // lui $at, 0x8005
      c.At = 2147811328;
      // sb $v0, 0x4318($at)
      psMem.WriteU8(c.At + 17176, (byte)c.V0);
      // lui $at, 0x8004
      c.At = 2147745792;
      // sb $v0, -0x34dc($at)
      psMem.WriteU8(c.At - 13532, (byte)c.V0);
      // jal 0x800e36b0
      c.RA = 2148414788;
      SetGPUBuffRGBZero(c, m);
      // lui $at, 0x8005
      c.At = 2147811328;
      // sb $zero, 0x4316($at)
      psMem.WriteU8(c.At + 17174, (byte)0);
      // lui $at, 0x8004
      c.At = 2147745792;
      // sb $zero, -0x34de($at)
      psMem.WriteU8(c.At - 13534, (byte)0);
      // lui $at, 0x8005
      c.At = 2147811328;
      // sb $zero, 0x436d($at)
      psMem.WriteU8(c.At + 17261, (byte)0);
      // lui $at, 0x8004
      c.At = 2147745792;
      // sb $zero, -0x3487($at)
      psMem.WriteU8(c.At - 13447, (byte)0);
      // lw $ra, 0x10($sp)
      c.RA = psMem.ReadU32(c.SP + 16);
      // addiu $sp, $sp, 0x18
      c.SP = c.SP + 24;
    }
    
    /// <summary>
    /// Double-buffered 256x240 stage layout. Draw environment A covers (0,0) and draw environment B
    /// covers (256,0). Display environment A shows (256,0) and display environment B shows (0,0),
    /// so each display environment shows the area the other draw environment renders into.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void SetStageDisplayBuffer_dra(CpuContext c, IMemory m)
    {
      // A false result from the hook skips the translated body entirely. A true result runs it
      // unchanged.
      if (!PreHook.Run(DisplayModeHooks.PreStageDisplayBuffer, c, m))
        return;
      SetStageDisplayBuffer_dra_Impl(c, m);
    }
    
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void SetStageDisplayBuffer_dra_Impl(CpuContext c, IMemory m)
    {
      PSMemory psMem = (PSMemory)m;
      // addiu $sp, $sp, -0x28
      c.SP = c.SP - 0x28;
      // sw $s1, 0x1c($sp)
      psMem.WriteU32(c.SP + 28, c.S1);
      // lui $s1, 0x8004
      c.S1 = 2147745792;
      // addiu $s1, $s1, -0x34f4
      c.S1 = (uint)(c.S1 + (-0x34f4));
      // addiu $a0, $s1, 0
      c.A0 = c.S1 + 0;
      // addiu $a1, $zero, 0
      c.A1 = (uint)(0 + 0);
      // addiu $a2, $zero, 0
      c.A2 = (uint)(0 + 0);
      // addiu $a3, $zero, 0x100
      c.A3 = (uint)((0 + 0x100));
      // sw $s0, 0x18($sp)
      psMem.WriteU32(c.SP + 24, c.S0);
      // addiu $s0, $zero, 0xf0
      c.S0 = (uint)((0 + 0xf0));
      // sw $ra, 0x20($sp)
      psMem.WriteU32(c.SP + 32, c.RA);
      // sw $s0, 0x10($sp)
      psMem.WriteU32(c.SP + 16, c.S0);
      // jal 0x800f7338
      c.RA = 2148414888;
      // SetDefDrawEnv takes (env, x, y, width) in A0–A3. The fifth argument, height 0xF0 = 240,
      // goes at sp+16 per the MIPS o32 convention, and it is stored again before every call.
      SoTN_main.SetDefDrawEnv(c, m);
      // lui $a0, 0x8005
      c.A0 = 2147811328;
      // addiu $a0, $a0, 0x4300
      c.A0 = c.A0 + 17152;
      // addiu $a1, $zero, 0x100
      c.A1 = (uint)((0 + 0x100));
      // addiu $a2, $zero, 0
      c.A2 = (uint)(0 + 0);
      // addiu $a3, $zero, 0x100
      c.A3 = (uint)((0 + 0x100));
      // sw $s0, 0x10($sp)
      psMem.WriteU32(c.SP + 16, c.S0);
      // jal 0x800f7338
      c.RA = 2148414916;
      SoTN_main.SetDefDrawEnv(c, m);
      // addiu $a0, $s1, 0x5c
      c.A0 = c.S1 + 92;
      // addiu $a1, $zero, 0x100
      c.A1 = (uint)((0 + 0x100));
      // addiu $a2, $zero, 0
      c.A2 = (uint)(0 + 0);
      // addiu $a3, $zero, 0x100
      c.A3 = (uint)((0 + 0x100));
      // sw $s0, 0x10($sp)
      psMem.WriteU32(c.SP + 16, c.S0);
      // jal 0x800f742c
      c.RA = 2148414940;
      SoTN_main.SetDefDispEnv(c, m);
      // lui $a0, 0x8005
      c.A0 = 2147811328;
      // addiu $a0, $a0, 0x435c
      c.A0 = c.A0 + 17244;
      // addiu $a1, $zero, 0
      c.A1 = (uint)(0 + 0);
      // addiu $a2, $zero, 0
      c.A2 = (uint)(0 + 0);
      // addiu $a3, $zero, 0x100
      c.A3 = (uint)((0 + 0x100));
      // sw $s0, 0x10($sp)
      psMem.WriteU32(c.SP + 16, c.S0);
      // jal 0x800f742c
      c.RA = 2148414968;
      SoTN_main.SetDefDispEnv(c, m);
      // addiu $a0, $zero, 0
      c.A0 = (uint)(0 + 0);
      // jal 0x800e34dc
      c.RA = 2148414976;
      // Must follow the SetDef calls, which rewrite the clip rectangle. A0 = 0 selects the
      // side-by-side clip for the second draw environment.
      func_800E34DC(c, m);
      // lw $ra, 0x20($sp)
      c.RA = psMem.ReadU32(c.SP + 32);
      // lw $s1, 0x1c($sp)
      c.S1 = psMem.ReadU32(c.SP + 28);
      // lw $s0, 0x18($sp)
      c.S0 = psMem.ReadU32(c.SP + 24);
      // addiu $sp, $sp, 0x28
      c.SP = c.SP + 40;
    }
    
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void SetCgiDisplayBuffer(CpuContext c, IMemory m)
    {
      if (!PreHook.Run(DisplayModeHooks.PreCgiDisplayBuffer, c, m))
        return;
      SetCgiDisplayBuffer_Impl(c, m);
    }
    
    /// <summary>
    /// Width comes from A0, saved in S0. The two buffers are stacked vertically at y = 0 and y =
    /// 256 with a height of 240. Each display environment shows the other buffer's area.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void SetCgiDisplayBuffer_Impl(CpuContext c, IMemory m)
    {
      PSMemory psMem = (PSMemory)m;
      // addiu $sp, $sp, -0x28
      c.SP = c.SP - 0x28;
      // sw $s0, 0x18($sp)
      psMem.WriteU32(c.SP + 24, c.S0);
      // addu $s0, $a0, $zero
      c.S0 = c.A0 + 0;
      // sw $s2, 0x20($sp)
      psMem.WriteU32(c.SP + 32, c.S2);
      // lui $s2, 0x8004
      c.S2 = 2147745792;
      // addiu $s2, $s2, -0x34f4
      c.S2 = (uint)(c.S2 + (-0x34f4));
      // addiu $a0, $s2, 0
      c.A0 = c.S2 + 0;
      // addiu $a1, $zero, 0
      c.A1 = (uint)(0 + 0);
      // addiu $a2, $zero, 0
      c.A2 = (uint)(0 + 0);
      // addiu $a3, $s0, 0
      c.A3 = c.S0 + 0;
      // sw $s1, 0x1c($sp)
      psMem.WriteU32(c.SP + 28, c.S1);
      // addiu $s1, $zero, 0xf0
      c.S1 = (uint)((0 + 0xf0));
      // sw $ra, 0x24($sp)
      psMem.WriteU32(c.SP + 36, c.RA);
      // sw $s1, 0x10($sp)
      psMem.WriteU32(c.SP + 16, c.S1);
      // jal 0x800f7338
      c.RA = 2148415060;
      SoTN_main.SetDefDrawEnv(c, m);
      // lui $a0, 0x8005
      c.A0 = 2147811328;
      // addiu $a0, $a0, 0x4300
      c.A0 = c.A0 + 17152;
      // addiu $a1, $zero, 0
      c.A1 = (uint)(0 + 0);
      // addiu $a2, $zero, 0x100
      c.A2 = (uint)((0 + 0x100));
      // addiu $a3, $s0, 0
      c.A3 = c.S0 + 0;
      // sw $s1, 0x10($sp)
      psMem.WriteU32(c.SP + 16, c.S1);
      // jal 0x800f7338
      c.RA = 2148415088;
      SoTN_main.SetDefDrawEnv(c, m);
      // addiu $a0, $s2, 0x5c
      c.A0 = c.S2 + 92;
      // addiu $a1, $zero, 0
      c.A1 = (uint)(0 + 0);
      // addiu $a2, $zero, 0x100
      c.A2 = (uint)((0 + 0x100));
      // addiu $a3, $s0, 0
      c.A3 = c.S0 + 0;
      // sw $s1, 0x10($sp)
      psMem.WriteU32(c.SP + 16, c.S1);
      // jal 0x800f742c
      c.RA = 2148415112;
      SoTN_main.SetDefDispEnv(c, m);
      // lui $a0, 0x8005
      c.A0 = 2147811328;
      // addiu $a0, $a0, 0x435c
      c.A0 = c.A0 + 17244;
      // addiu $a1, $zero, 0
      c.A1 = (uint)(0 + 0);
      // addiu $a2, $zero, 0
      c.A2 = (uint)(0 + 0);
      // addiu $a3, $s0, 0
      c.A3 = c.S0 + 0;
      // sw $s1, 0x10($sp)
      psMem.WriteU32(c.SP + 16, c.S1);
      // jal 0x800f742c
      c.RA = 2148415140;
      SoTN_main.SetDefDispEnv(c, m);
      // addiu $a0, $zero, 1
      c.A0 = (uint)(0 + 1);
      // jal 0x800e34dc
      c.RA = 2148415148;
      // A0 = 1 because the second draw environment sits at y = 256, so its clip y becomes 276.
      func_800E34DC(c, m);
      // lw $ra, 0x24($sp)
      c.RA = psMem.ReadU32(c.SP + 36);
      // lw $s2, 0x20($sp)
      c.S2 = psMem.ReadU32(c.SP + 32);
      // lw $s1, 0x1c($sp)
      c.S1 = psMem.ReadU32(c.SP + 28);
      // lw $s0, 0x18($sp)
      c.S0 = psMem.ReadU32(c.SP + 24);
      // addiu $sp, $sp, 0x28
      c.SP = c.SP + 40;
    }
    
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void SetMenuDisplayBuffer(CpuContext c, IMemory m)
    {
      if (!PreHook.Run(DisplayModeHooks.PreMenuDisplayBuffer, c, m))
        return;
      SetMenuDisplayBuffer_Impl(c, m);
    }
    
    /// <summary>
    /// 384-wide layout. Draw environment A is at (0,0) and draw environment B is at (128,256).
    /// Display environment A shows (128,256) and display environment B shows (0,0).
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void SetMenuDisplayBuffer_Impl(CpuContext c, IMemory m)
    {
      PSMemory psMem = (PSMemory)m;
      // addiu $sp, $sp, -0x28
      c.SP = c.SP - 0x28;
      // sw $s1, 0x1c($sp)
      psMem.WriteU32(c.SP + 28, c.S1);
      // lui $s1, 0x8004
      c.S1 = 2147745792;
      // addiu $s1, $s1, -0x34f4
      c.S1 = (uint)(c.S1 + (-0x34f4));
      // addiu $a0, $s1, 0
      c.A0 = c.S1 + 0;
      // addiu $a1, $zero, 0
      c.A1 = (uint)(0 + 0);
      // addiu $a2, $zero, 0
      c.A2 = (uint)(0 + 0);
      // addiu $a3, $zero, 0x180
      c.A3 = (uint)((0 + 0x180));
      // sw $s0, 0x18($sp)
      psMem.WriteU32(c.SP + 24, c.S0);
      // addiu $s0, $zero, 0xf0
      c.S0 = (uint)((0 + 0xf0));
      // sw $ra, 0x20($sp)
      psMem.WriteU32(c.SP + 32, c.RA);
      // sw $s0, 0x10($sp)
      psMem.WriteU32(c.SP + 16, c.S0);
      // jal 0x800f7338
      c.RA = 2148415228;
      SoTN_main.SetDefDrawEnv(c, m);
      // lui $a0, 0x8005
      c.A0 = 2147811328;
      // addiu $a0, $a0, 0x4300
      c.A0 = c.A0 + 17152;
      // addiu $a1, $zero, 0x80
      c.A1 = (uint)((0 + 0x80));
      // addiu $a2, $zero, 0x100
      c.A2 = (uint)((0 + 0x100));
      // addiu $a3, $zero, 0x180
      c.A3 = (uint)((0 + 0x180));
      // sw $s0, 0x10($sp)
      psMem.WriteU32(c.SP + 16, c.S0);
      // jal 0x800f7338
      c.RA = 2148415256;
      SoTN_main.SetDefDrawEnv(c, m);
      // addiu $a0, $s1, 0x5c
      c.A0 = c.S1 + 92;
      // addiu $a1, $zero, 0x80
      c.A1 = (uint)((0 + 0x80));
      // addiu $a2, $zero, 0x100
      c.A2 = (uint)((0 + 0x100));
      // addiu $a3, $zero, 0x180
      c.A3 = (uint)((0 + 0x180));
      // sw $s0, 0x10($sp)
      psMem.WriteU32(c.SP + 16, c.S0);
      // jal 0x800f742c
      c.RA = 2148415280;
      SoTN_main.SetDefDispEnv(c, m);
      // lui $a0, 0x8005
      c.A0 = 2147811328;
      // addiu $a0, $a0, 0x435c
      c.A0 = c.A0 + 17244;
      // addiu $a1, $zero, 0
      c.A1 = (uint)(0 + 0);
      // addiu $a2, $zero, 0
      c.A2 = (uint)(0 + 0);
      // addiu $a3, $zero, 0x180
      c.A3 = (uint)((0 + 0x180));
      // sw $s0, 0x10($sp)
      psMem.WriteU32(c.SP + 16, c.S0);
      // jal 0x800f742c
      c.RA = 2148415308;
      SoTN_main.SetDefDispEnv(c, m);
      // addiu $a0, $zero, 1
      c.A0 = (uint)(0 + 1);
      // jal 0x800e34dc
      c.RA = 2148415316;
      func_800E34DC(c, m);
      // lw $ra, 0x20($sp)
      c.RA = psMem.ReadU32(c.SP + 32);
      // lw $s1, 0x1c($sp)
      c.S1 = psMem.ReadU32(c.SP + 28);
      // lw $s0, 0x18($sp)
      c.S0 = psMem.ReadU32(c.SP + 24);
      // addiu $sp, $sp, 0x28
      c.SP = c.SP + 40;
    }
    
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void SetTitleDisplayBuffer_dra(CpuContext c, IMemory m)
    {
      if (!PreHook.Run(DisplayModeHooks.PreTitleDisplayBuffer, c, m))
        return;
      SetTitleDisplayBuffer_dra_Impl(c, m);
    }
    
    /// <summary>
    /// 512-wide buffers stacked at y = 0 and y = 256. It does not call func_800E34DC. Instead it
    /// writes its own full-height clip and the same background flag and display byte, but leaves
    /// draw-environment byte 0x16 as SetDefDrawEnv set it.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void SetTitleDisplayBuffer_dra_Impl(CpuContext c, IMemory m)
    {
      PSMemory psMem = (PSMemory)m;
      // addiu $sp, $sp, -0x28
      c.SP = c.SP - 0x28;
      // sw $s1, 0x1c($sp)
      psMem.WriteU32(c.SP + 28, c.S1);
      // lui $s1, 0x8004
      c.S1 = 2147745792;
      // addiu $s1, $s1, -0x34f4
      c.S1 = (uint)(c.S1 + (-0x34f4));
      // addiu $a0, $s1, 0
      c.A0 = c.S1 + 0;
      // addiu $a1, $zero, 0
      c.A1 = (uint)(0 + 0);
      // addiu $a2, $zero, 0
      c.A2 = (uint)(0 + 0);
      // addiu $a3, $zero, 0x200
      c.A3 = (uint)((0 + 0x200));
      // sw $s0, 0x18($sp)
      psMem.WriteU32(c.SP + 24, c.S0);
      // addiu $s0, $zero, 0xf0
      c.S0 = (uint)((0 + 0xf0));
      // sw $ra, 0x20($sp)
      psMem.WriteU32(c.SP + 32, c.RA);
      // sw $s0, 0x10($sp)
      psMem.WriteU32(c.SP + 16, c.S0);
      // jal 0x800f7338
      c.RA = 2148415392;
      SoTN_main.SetDefDrawEnv(c, m);
      // lui $a0, 0x8005
      c.A0 = 2147811328;
      // addiu $a0, $a0, 0x4300
      c.A0 = c.A0 + 17152;
      // addiu $a1, $zero, 0
      c.A1 = (uint)(0 + 0);
      // addiu $a2, $zero, 0x100
      c.A2 = (uint)((0 + 0x100));
      // addiu $a3, $zero, 0x200
      c.A3 = (uint)((0 + 0x200));
      // sw $s0, 0x10($sp)
      psMem.WriteU32(c.SP + 16, c.S0);
      // jal 0x800f7338
      c.RA = 2148415420;
      SoTN_main.SetDefDrawEnv(c, m);
      // addiu $a0, $s1, 0x5c
      c.A0 = c.S1 + 92;
      // addiu $a1, $zero, 0
      c.A1 = (uint)(0 + 0);
      // addiu $a2, $zero, 0x100
      c.A2 = (uint)((0 + 0x100));
      // addiu $a3, $zero, 0x200
      c.A3 = (uint)((0 + 0x200));
      // sw $s0, 0x10($sp)
      psMem.WriteU32(c.SP + 16, c.S0);
      // jal 0x800f742c
      c.RA = 2148415444;
      SoTN_main.SetDefDispEnv(c, m);
      // lui $a0, 0x8005
      c.A0 = 2147811328;
      // addiu $a0, $a0, 0x435c
      c.A0 = c.A0 + 17244;
      // addiu $a1, $zero, 0
      c.A1 = (uint)(0 + 0);
      // addiu $a2, $zero, 0
      c.A2 = (uint)(0 + 0);
      // addiu $a3, $zero, 0x200
      c.A3 = (uint)((0 + 0x200));
      // sw $s0, 0x10($sp)
      psMem.WriteU32(c.SP + 16, c.S0);
      // jal 0x800f742c
      c.RA = 2148415472;
      // Clip of the second environment becomes y = 0x100, height 240. The first becomes y = 0,
      // height 240, giving all 240 rows instead of rows 20..226.
      SoTN_main.SetDefDispEnv(c, m);
      // addiu $v0, $zero, 0x100
      c.V0 = (uint)((0 + 0x100));
      // lui $at, 0x8005
      c.At = 2147811328;
      // sh $v0, 0x4302($at)
      psMem.WriteU16(c.At + 17154, (ushort)c.V0);
      // addiu $v0, $zero, 0xf0
      c.V0 = (uint)((0 + 0xf0));
      // lui $at, 0x8005
      c.At = 2147811328;
      // sh $v0, 0x4306($at)
      psMem.WriteU16(c.At + 17158, (ushort)c.V0);
      // lui $at, 0x8004
      c.At = 2147745792;
      // sh $v0, -0x34ee($at)
      psMem.WriteU16(c.At - 13550, (ushort)c.V0);
      // addiu $v0, $zero, 1
      c.V0 = (uint)((0 + 1));
      // lui $at, 0x8004
      c.At = 2147745792;
      // sh $zero, -0x34f2($at)
      psMem.WriteU16(c.At - 13554, (ushort)0);
      // lui $at, 0x8005
      c.At = 2147811328;
      // sb $v0, 0x4318($at)
      psMem.WriteU8(c.At + 17176, (byte)c.V0);
      // lui $at, 0x8004
      c.At = 2147745792;
      // sb $v0, -0x34dc($at)
      psMem.WriteU8(c.At - 13532, (byte)c.V0);
      // jal 0x800e36b0
      c.RA = 2148415540;
      SetGPUBuffRGBZero(c, m);
      // lui $at, 0x8005
      c.At = 2147811328;
      // sb $zero, 0x436d($at)
      psMem.WriteU8(c.At + 17261, (byte)0);
      // lui $at, 0x8004
      c.At = 2147745792;
      // sb $zero, -0x3487($at)
      psMem.WriteU8(c.At - 13447, (byte)0);
      // lw $ra, 0x20($sp)
      c.RA = psMem.ReadU32(c.SP + 32);
      // lw $s1, 0x1c($sp)
      c.S1 = psMem.ReadU32(c.SP + 28);
      // lw $s0, 0x18($sp)
      c.S0 = psMem.ReadU32(c.SP + 24);
      // addiu $sp, $sp, 0x28
      c.SP = c.SP + 40;
    }
    
    /// <summary>
    /// Walks 512 consecutive words from A0. Each word's low 24 bits (mask 0x00FFFFFF) hold the
    /// address of the next entry. A run of entries that each point to the following word gets
    /// bypassed by storing the run-ending entry's address into the run's first entry.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_800E385C(CpuContext c, IMemory m)
    {
      PSMemory psMem = (PSMemory)m;
      // addu $t0, $zero, $zero
      c.T0 = (uint)(0 + 0);
      // addu $a3, $zero, $zero
      c.A3 = (uint)(0 + 0);
      // lui $a2, 0xff
      c.A2 = 16711680;
      // ori $a2, $a2, 0xffff
      c.A2 = c.A2 | 65535;
      // Interrupts are polled once per iteration because the loop always runs the full 512 steps.
      L_800E3864:
      Interrupts.Poll(c, m);
      // and $a1, $a0, $a2
      c.A1 = c.A0 & c.A2;
      // bnez $t0, 0x800e38a4
      if (c.T0 != 0)
        goto L_800E38A4;
      // lw $v1, 0($a0)
      c.V1 = psMem.ReadU32(c.A0);
      // and $v0, $a0, $a2
      c.V0 = c.A0 & c.A2;
      // addiu $v0, $v0, 4
      c.V0 = c.V0 + 4;
      // and $v1, $v1, $a2
      c.V1 = c.V1 & c.A2;
      // bne $v1, $v0, 0x800e38b8
      if (c.V1 != c.V0)
        goto L_800E38B8;
      // addiu $t0, $zero, 1
      c.T0 = (uint)((0 + 1));
      // addu $t1, $a0, $zero
      c.T1 = c.A0 + 0;
      // j 0x800e38b8
      goto L_800E38B8;
      // Inside a run, the first entry that does not point to its successor ends it. That entry is
      // not tested as the start of a new run in the same step. A run still open at the 512th entry
      // is left unwritten.
      L_800E38A4:
      // lw $v1, 0($a0)
      c.V1 = psMem.ReadU32(c.A0);
      // addiu $v0, $a1, 4
      c.V0 = c.A1 + 4;
      // and $v1, $v1, $a2
      c.V1 = c.V1 & c.A2;
      // beq $v1, $v0, 0x800e38b8
      if (c.V1 == c.V0)
        goto L_800E38B8;
      // sw $a1, 0($t1)
      psMem.WriteU32(c.T1, c.A1);
      // addu $t0, $zero, $zero
      c.T0 = (uint)(0 + 0);
      // A3 counts 0..511 and the test follows the increment, so exactly 0x200 entries are visited.
      L_800E38B8:
      // addiu $a3, $a3, 1
      c.A3 = c.A3 + 1;
      // slti $v0, $a3, 0x200
      c.V0 = (uint)((int)c.A3 < (int)((uint)(int)(((ushort)0x200))) ? 1 : 0);
      // addiu $a0, $a0, 4
      c.A0 = c.A0 + 4;
      // bnez $v0, 0x800e3864
      if (c.V0 != 0)
        goto L_800E3864;
    }
    
    /// <summary>
    /// Does nothing while the word at 0x800A015C is zero. Otherwise the step counter at 0x800A0158
    /// drives a per-call horizontal screen offset. Once the counter reaches 0x24 (36), the offset
    /// is forced to 0 and the counter stops advancing.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_800E38CC(CpuContext c, IMemory m)
    {
      PSMemory psMem = (PSMemory)m;
      // lui $v0, 0x800a
      c.V0 = 2148139008;
      // lw $v0, 0x15c($v0)
      c.V0 = psMem.ReadU32(c.V0 + 348);
      // addiu $sp, $sp, -0x18
      c.SP = c.SP - 0x18;
      // sw $ra, 0x10($sp)
      psMem.WriteU32(c.SP + 16, c.RA);
      // beqz $v0, 0x800e3978
      if (c.V0 == 0)
        goto L_800E3978;
      // lui $v1, 0x800a
      c.V1 = 2148139008;
      // lw $v1, 0x158($v1)
      c.V1 = psMem.ReadU32(c.V1 + 344);
      // sltiu $v0, $v1, 0x24
      c.V0 = (uint)(c.V1 < 0x24 ? 1 : 0);
      // bnez $v0, 0x800e3918
      if (c.V0 != 0)
        goto L_800E3918;
      // lui $v0, 0x8014
      c.V0 = 2148794368;
      // lw $v0, -0x6f2c($v0)
      c.V0 = psMem.ReadU32(c.V0 - 28460);
      // addiu $a0, $v0, 0x60
      c.A0 = c.V0 + 96;
      // sh $zero, 0x68($v0)
      psMem.WriteU16(c.V0 + 104, (ushort)0);
      // jal 0x800f720c
      c.RA = 2148415760;
      SoTN_main.PutDispEnv(c, m);
      // j 0x800e3978
      goto L_800E3978;
      // The offset comes from a halfword table at 0x80136308, indexed by counter plus the word at
      // 0x800A04F8. The table must therefore hold entries up to that base + 35.
      L_800E3918:
      // lui $v0, 0x800a
      c.V0 = 2148139008;
      // lw $v0, 0x4f8($v0)
      c.V0 = psMem.ReadU32(c.V0 + 1272);
      // addu $v0, $v1, $v0
      c.V0 = c.V1 + c.V0;
      // sll $v0, $v0, 1
      c.V0 = c.V0 << 1;
      // lui $v1, 0x8014
      c.V1 = 2148794368;
      // lw $v1, -0x6f2c($v1)
      c.V1 = psMem.ReadU32(c.V1 - 28460);
      // lui $at, 0x8013
      c.At = 2148728832;
      // addu $at, $at, $v0
      c.At = c.At + c.V0;
      // lhu $v0, 0x6308($at)
      c.V0 = psMem.ReadU16(c.At + 25352);
      // addiu $a0, $v1, 0x60
      c.A0 = c.V1 + 96;
      // sh $v0, 0x68($v1)
      psMem.WriteU16(c.V1 + 104, (ushort)c.V0);
      // jal 0x800f720c
      c.RA = 2148415820;
      // The counter advances only in this branch, after PutDispEnv, and the root counter is
      // re-armed with each table step.
      SoTN_main.PutDispEnv(c, m);
      // lui $a0, 0xf200
      c.A0 = 4060086272;
      // ori $a0, $a0, 1
      c.A0 = c.A0 | 1;
      // addiu $a1, $zero, 6
      c.A1 = (uint)((0 + 6));
      // lui $v0, 0x800a
      c.V0 = 2148139008;
      // lw $v0, 0x158($v0)
      c.V0 = psMem.ReadU32(c.V0 + 344);
      // addiu $v0, $v0, 1
      c.V0 = c.V0 + 1;
      // lui $at, 0x800a
      c.At = 2148139008;
      // sw $v0, 0x158($at)
      psMem.WriteU32(c.At + 344, c.V0);
      // addiu $a2, $zero, 0x1000
      c.A2 = (uint)((0 + 0x1000));
      // jal 0x800fd734
      c.RA = 2148415864;
      SoTN_main.SetRCnt(c, m);
      L_800E3978:
      // lw $ra, 0x10($sp)
      c.RA = psMem.ReadU32(c.SP + 16);
      // addiu $sp, $sp, 0x18
      c.SP = c.SP + 24;
    }
    
#if false // Left out of the build (see README): needs MainGame_Impl, which nothing defines
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void MainGame(CpuContext c, IMemory m)
    {
      // When PrepareDra returns false, MainGame_Impl is not run at all.
      if (!PreHook.Run(TextPatches.PrepareDra, c, m))
        return;
      MainGame_Impl(c, m);
    }
#endif
  }
}
