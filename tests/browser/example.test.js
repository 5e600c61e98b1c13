// The controls' client jobs on the example page.
const { test, before, after } = require('node:test');
const assert = require('node:assert');
const { start, stop, open, className } = require('./browser');

const all = ['btnSubmit', 'imgGo', 'chkAll', 'chkFirst', 'chkSecond', 'chkNote', 'rdoRed', 'rdoGreen', 'rdoBlue', 'txtName', 'txtComment', 'ddlFruit'];

before(start);
after(stop);

test('every control starts without an alert', async () => {
    const page = await open('Default.aspx', all);
    await page.waitForTimeout(500);
    assert.deepStrictEqual(page.alerts, []);
});

test('the button container follows over, pressed, focused and normal', async () => {
    const page = await open('Default.aspx', all);
    const container = '#ob_iBbtnSubmitContainer';
    await page.hover(container);
    assert.strictEqual(await className(page, container), 'ob_iBCO');
    await page.mouse.down();
    assert.strictEqual(await className(page, container), 'ob_iBCP');
    // Leaving before the button is let go: no click, and the press has focused the button.
    await page.mouse.move(600, 600);
    await page.mouse.up();
    assert.strictEqual(await className(page, container), 'ob_iBCF');
    await page.evaluate(() => document.activeElement.blur());
    assert.strictEqual(await className(page, container), 'ob_iBCN');
});

test('a parent check box follows its children, with the third state in its field', async () => {
    const page = await open('Default.aspx', all);
    await page.click('#ob_iCchkFirstContainer');
    assert.strictEqual(await className(page, '#ob_iCchkAllContainer'), 'ob_iCCPCN');
    assert.strictEqual(await page.inputValue('#chkAllStateCont'), '3');
    await page.click('#ob_iCchkSecondContainer');
    assert.strictEqual(await className(page, '#ob_iCchkAllContainer'), 'ob_iCCCN');
    assert.strictEqual(await page.isChecked('#chkAll'), true);
    await page.click('#ob_iCchkAllContainer');
    assert.deepStrictEqual(await page.evaluate(() => [chkFirst.state, chkSecond.state, chkAll.state]), [1, 1, 1]);
    assert.strictEqual(await page.inputValue('#chkFirstStateCont'), '1');
    assert.strictEqual(await className(page, '#ob_iCchkFirstContainer'), 'ob_iCCUN');
});

test('ControlsToEnable enables the named control only while the box is checked', async () => {
    const page = await open('Default.aspx', all);
    assert.strictEqual(await page.isDisabled('#txtNote'), true);
    await page.click('#ob_iCchkNoteContainer');
    assert.strictEqual(await page.isDisabled('#txtNote'), false);
    await page.click('#ob_iCchkNoteContainer');
    assert.strictEqual(await page.isDisabled('#txtNote'), true);
});

test('checking a radio unchecks the others of its group', async () => {
    const page = await open('Default.aspx', all);
    assert.strictEqual(await className(page, '#ob_iRrdoRedContainer'), 'ob_iRCCN');
    await page.click('#ob_iRrdoBlueContainer');
    await page.mouse.move(600, 600);
    assert.strictEqual(await className(page, '#ob_iRrdoBlueContainer'), 'ob_iRCCF');
    assert.strictEqual(await className(page, '#ob_iRrdoRedContainer'), 'ob_iRCUN');
});

test('the image button swaps its image with its state', async () => {
    const page = await open('Default.aspx', all);
    await page.hover('#imgGo');
    assert.strictEqual(await page.getAttribute('#imgGo', 'src'), 'images/over.png');
    await page.mouse.down();
    assert.strictEqual(await page.getAttribute('#imgGo', 'src'), 'images/pressed.png');
    await page.evaluate(() => imgGo.destruct());
    assert.strictEqual(await page.getAttribute('#imgGo', 'src'), 'images/normal.png');
});

test('the text box containers follow over and focus', async () => {
    const page = await open('Default.aspx', all);
    await page.hover('#txtName');
    assert.strictEqual(await className(page, '#ob_iTtxtNameContainer'), 'ob_iTCO');
    await page.focus('#txtName');
    assert.strictEqual(await className(page, '#ob_iTtxtNameContainer'), 'ob_iTCA');
    await page.focus('#txtComment');
    assert.strictEqual(await className(page, '#ob_iTtxtCommentContainer'), 'ob_iTaCF');
});

test('a changed text posts back when it is left', async () => {
    const page = await open('Default.aspx', all);
    await page.fill('#txtName', 'Zoë & Co > 2');
    await Promise.all([page.waitForNavigation(), page.press('#txtName', 'Tab')]);
    assert.match(await page.textContent('#lblResult'), /^Events: txtName\.TextChanged \|.*txtName: Zoë & Co > 2 \|/);
});

test('choosing an item shows it, calls OnSelectedIndexChanged and posts it back', async () => {
    const page = await open('Default.aspx', all);
    // The postback is held until the handler's effect is seen.
    await page.evaluate(() => { window.postBack = __doPostBack; window.__doPostBack = (target, argument) => window.posted = [target, argument]; });
    await page.click('#ddlFruit_Text');
    assert.strictEqual(await className(page, '#ob_iDdlddlFruitContainer'), 'ob_iDdlITCAO');
    await page.click('#ddlFruit_Items li:nth-child(2)');
    assert.strictEqual(await page.inputValue('#ddlFruit_Text'), 'Pear');
    assert.strictEqual(await className(page, '#ob_iDdlddlFruitContainer'), 'ob_iDdlITCAC');
    assert.strictEqual(await page.textContent('#fruitNote'), 'Sending Pear...');
    assert.deepStrictEqual(await page.evaluate(() => posted), ['ddlFruit', '']);
    await page.evaluate(() => postBack.apply(window, posted));
    await page.waitForSelector('#lblResult:has-text("ddlFruit: pear")');
    assert.match(await page.textContent('#lblResult'), /^Events: ddlFruit\.SelectedIndexChanged /);
    assert.strictEqual(await page.inputValue('#ddlFruit_Text'), 'Pear');
});
