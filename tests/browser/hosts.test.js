// The grid's callback and the update panel's async postback, in the browser.
const { test, before, after } = require('node:test');
const assert = require('node:assert');
const { start, stop, open, waitForObjects, className } = require('./browser');

before(start);
after(stop);

test('the factory script starts the controls of HTML that a grid callback returns', async () => {
    const ids = ['gridButton', 'gridCheck', 'gridRadio', 'gridImage', 'gridName', 'gridNotes', 'gridList'];
    const page = await open('Grid.aspx', ids);
    await page.evaluate(() => { window.oldButton = gridButton; refreshGrid(); });
    await page.waitForFunction(() => window.gridButton != window.oldButton);
    await waitForObjects(page, ids);
    assert.strictEqual(await page.evaluate(() => gridButton.container == document.getElementById('ob_iBgridButtonContainer')), true);
    await page.hover('#ob_iBgridButtonContainer');
    assert.strictEqual(await className(page, '#ob_iBgridButtonContainer'), 'ob_iBCO');
    assert.deepStrictEqual(page.alerts, []);
});

test('a control that an async postback renders again works, with its style sheet', async () => {
    const page = await open('UpdatePanel.aspx', ['panelCheck']);
    await page.evaluate(() => window.oldCheck = panelCheck);
    await page.click('#btnRefresh');
    await page.waitForFunction(() => window.panelCheck != window.oldCheck && panelCheck.destruct);
    assert.strictEqual((await page.textContent('#ob_iCpanelCheckContainer .ob_iCTxt')).trim(), 'Refreshed');
    // The style sheet script adds its link beside the one that the page came with.
    assert.strictEqual(await page.$$eval('head link[rel=stylesheet]', links => links.length), 2);
    await page.click('#ob_iCpanelCheckContainer');
    assert.strictEqual(await className(page, '#ob_iCpanelCheckContainer'), 'ob_iCCCO');
    assert.strictEqual(await page.inputValue('#panelCheckStateCont'), '2');
    assert.deepStrictEqual(page.alerts, []);
});
